using Assets.Scripts.Logic;
using Assets.Scripts.Visual.VisualCommand;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TableLogic
{
    public TileLogic[,] tileLogics; //hold references to logical tiles in a 2d array
    private int width, height;

    public void TableSetup(Dictionary<int, PlayerLogic> players)
    {
        width = GlobalSettings.instance.tableWidth;
        height = GlobalSettings.instance.tableHeight;
        tileLogics = new TileLogic[width, height];

        //create tile logics based on table size
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                CreateTileLogic(x, y);
            }
        }

        //map shape is limited by graph. If you make a shape that does not match up to how I create the edges in the graph, then you must adjust its creation here.
        GeneratePathFindingGraph();

        //Init Map characteristics
        MapInitialization(players);
    }

    //this function gets called by candidate tiles, and searches for the shortest path from 'target' to every other tile on the map
    public List<List<TileLogic>> AllPossiblePaths(int actionPoints, TileLogic target)
    {
        List<List<TileLogic>> paths = new List<List<TileLogic>>();
        List<TileLogic> tempPath = new List<TileLogic>();

        foreach (TileLogic candidateTile in tileLogics)
        {
            tempPath = GeneratePath(target, candidateTile, true);
            if (tempPath != null)
            {
                if (tempPath.Count - 1 <= actionPoints)
                {
                    paths.Add(tempPath);
                }
            }
        }
        return paths;
    }

    void MapInitialization(Dictionary<int, PlayerLogic> players)
    {
        int tableWidth = GlobalSettings.instance.tableWidth;
        int tableHeight = GlobalSettings.instance.tableHeight;

        //Give some random germs to the players for this game
        //This also can be used to create a handled environment, such as if you wanted to place more germs on one side than the other.
        //      Would satisfy the requirement that the game is not balanced for player one to have an advantage.

        int index = 0;
        foreach (KeyValuePair<int, PlayerLogic> entry in players)
        {
            index++;
            PlayerLogic player = entry.Value;
            for (int i = 0; i < GlobalSettings.instance.numGermsPerSide; i++)
            {
                CreateUnitRandomlyHelper(player, GetRingOfTiles(tileLogics, index - 1));
            }
        }
        //create item logics randomly
        //number of items created is dependant on the number of germs per side, and the number of items they could carry

        int totalItemsInGame = GlobalSettings.instance.numGermsPerSide * GlobalSettings.instance.numItemsPerGerm;
        for (int i = 0; i < totalItemsInGame/2; i++) {
            CreateItemRandomlyAroundAPoint(tileLogics, width / 2, height / 2, 2, false);
        }
        for (int i = 0; i < totalItemsInGame/2; i++)
        {
            CreateItemRandomlyAroundAPoint(tileLogics, width / 2, height / 2, 1);
        }
    }

    //These three functions are what controls the World Shrinking.
    public void AddWarningRing(int distanceFromEdge)
    {
        List<TileLogic> ring = GetRingOfTiles(tileLogics, distanceFromEdge);

        foreach (TileLogic candidateTile in ring)
        {
            TileVisual.tileGameObjectsByID[candidateTile.uniqueID].GetComponent<TileVisual>().originalColor = Color.yellow;
            TileVisual.tileGameObjectsByID[candidateTile.uniqueID].GetComponent<SpriteRenderer>().color = Color.yellow;
        }
    }

    public void AddDeathRing(int distanceFromEdge)
    {
        List<TileLogic> ring = GetRingOfTiles(tileLogics, distanceFromEdge);

        foreach (TileLogic candidateTile in ring)
        {
            if (candidateTile.tileOccupier != null)
            {

                if (candidateTile.tileOccupier.GetType() == typeof(UnitLogic))
                {
                    DestroyUnitLogic((UnitLogic)candidateTile.tileOccupier, true);
                }
                else
                {
                    DestroyProjectileLogic((ProjectileLogic)candidateTile.tileOccupier, true);
                }
            }
            if (candidateTile.itemLogic != null)
            {
                new DestroyItemCommand(candidateTile.itemLogic).AddToQueue();
                candidateTile.itemLogic = null;
            }
            candidateTile.SetDead();
        }
    }
    //I used 2D arrays, so parsing them a bit confusing. Feel free to adjust this for loop to wrap a character/unit/object

    //The function I use to find the edge tiles of the map at a certain distance from the edge. Distance 0 would be the outside,
    //      distance 1 would be one tile in, distance 3 would be 3 tiles in, etc.
    List<TileLogic> GetRingOfTiles(TileLogic[,] board, int distanceFromEdge = 0)
    {
        List<TileLogic> tileLogics = new List<TileLogic>();

        //find all tiles in the 0 x coord
        for (int y = distanceFromEdge; y < board.GetLength(1); y++)
        {
                if (!tileLogics.Contains(board[distanceFromEdge, y]) && y < board.GetLength(1) - distanceFromEdge)
                {
                    tileLogics.Add(board[distanceFromEdge, y]);
                }


                //find all tiles in the max x coord
                if (!tileLogics.Contains(board[board.GetLength(0) - distanceFromEdge - 1, y]) && y < board.GetLength(1) - distanceFromEdge)
                {
                    tileLogics.Add(board[board.GetLength(0) - distanceFromEdge - 1, y]);
                }

        }
        
        for (int x = distanceFromEdge; x < board.GetLength(0); x++)
        {
                //find all tiles in the 0 y coord
                if (!tileLogics.Contains(board[x, distanceFromEdge]) && x < board.GetLength(0) - distanceFromEdge)
                {
                    tileLogics.Add(board[x, distanceFromEdge]);
                }


                //find all tiles in the max y coord
                if (!tileLogics.Contains(board[x, board.GetLength(1) - distanceFromEdge - 1]) && x < board.GetLength(0) - distanceFromEdge)
                {
                    tileLogics.Add(board[x, board.GetLength(1) - distanceFromEdge - 1]);
                }
            }

        return tileLogics;
    }

    void CreateUnitRandomlyHelper(PlayerLogic player, List<TileLogic> tileLogics)
    {
        int passes = 0;
        bool foundOpenTileLogic = false;
        while (!foundOpenTileLogic)
        {
            if (passes > tileLogics.Count)
            {
                break;
            }
            int randIndex = UnityEngine.Random.Range(0, tileLogics.Count);
            Debug.Log("Trying to place a germ at " + tileLogics[randIndex].x + " " + tileLogics[randIndex].y);
            if (tileLogics[randIndex].IsOccupied())
            {
                passes++;
                continue;
            }
            else
            {
                CreateUnitLogic(player, tileLogics[randIndex], GlobalSettings.instance.unitSOAsset);

                foundOpenTileLogic = true;
            }
        }
    }
    
    void CreateUnitRandomlyHelper(PlayerLogic player, TileLogic[,] tiles, int minX, int maxX, int minY, int maxY)
    {

        bool foundOpenTileLogic = false;
        while (!foundOpenTileLogic)
        {
            int randX = UnityEngine.Random.Range(minX, maxX);
            int randY = UnityEngine.Random.Range(minY, maxY);
            if (tiles[randX, randY].IsOccupied())
            {
                continue;
            }
            else
            {
                CreateUnitLogic(player, tiles[randX, randY], GlobalSettings.instance.unitSOAsset);

                foundOpenTileLogic = true;
            }
        }
    }

    void CreateItemRandomlyAroundAPoint(TileLogic[,] tiles, int centerX, int centerY, int radius, bool includeMelee = true)
    {
        bool foundOpenTileLogic = false;
        int passes = 0;
        while (!foundOpenTileLogic)
        {
            //if the number of passes is greater than the number of possible tiles in this area, just forget it
            if (passes >  (radius * radius))
            {
                break;
            }

            int randX = UnityEngine.Random.Range(-1 * radius, radius) + centerX; 
            int randY = UnityEngine.Random.Range(-1 * radius, radius) + centerY;
            if (tiles[randX, randY].IsOccupied() || tiles[randX, randY].itemLogic != null)
            {
                passes++;
                continue;
            }
            else
            {
                foundOpenTileLogic = true;
                WeaponSOAsset weaponSOAsset;
                
                if (includeMelee)
                {
                    weaponSOAsset = GlobalSettings.instance.weaponFactory.GetRandomWeapon();
                }
                else
                {
                    weaponSOAsset = GlobalSettings.instance.weaponFactory.GetRandomNonMeleeWeapon();
                }

                CreateItemLogic(tiles[randX, randY], weaponSOAsset);
            }
        }
    }

    void CreateItemRandomlyHelper(TileLogic[,] tiles, int minX, int maxX, int minY, int maxY)
    {

        bool foundOpenTileLogic = false;
        while (!foundOpenTileLogic)
        {
            int randX = UnityEngine.Random.Range(minX, maxX);
            int randY = UnityEngine.Random.Range(minY, maxY);
            if (tiles[randX, randY].IsOccupied() || tiles[randX, randY].itemLogic != null)
            {
                continue;
            }
            else
            {
                foundOpenTileLogic = true;
                CreateItemLogic(tiles[randX, randY], GlobalSettings.instance.weaponFactory.GetRandomWeapon());
            }
        }
    }

    #region CommandExecutions
    //generate data for a game object and spawn it
    public void CreateUnitLogic(PlayerLogic player, TileLogic tileLogic, UnitSOAsset unitSOAsset)
    {
        Debug.Log("Logically Creating Unit for player: " + player.playerSOAsset.name);
        UnitLogic unitLogic = new UnitLogic(player, tileLogic, unitSOAsset);
        tileLogic.tileOccupier = unitLogic;

        //create the visual
        new CreateUnitCommand(unitLogic, tileLogic).AddToQueue();

        //create port logic
        CreatePortLogic(unitLogic);

        //add this unit to this player's unit team
        player.AddUnitToTeam(unitLogic);
    }

    public void CreateProjectileLogic(ProjectileSOAsset projectileSOAsset, UnitLogic unit, Direction directionToShoot)
    {
        Debug.Log("Logically Creating Projectile");

        ProjectileLogic projectileLogic = new ProjectileLogic(projectileSOAsset, unit, directionToShoot);

        new CreateProjectileCommand(projectileLogic, unit.tileLogic).AddToQueue();

        //immediately move it forward in the direction it was fired
        projectileLogic.MoveForTurn(true);
        //if ObjectLogic's tileLogic is already set, include a reference on the UnitLogic, too
        unit.tileLogic.tileOccupier = unit;
    }

    public void DestroyProjectileLogic(ProjectileLogic projectileLogic, bool handleVisual)
    {
        //clear from the tile's occupant
        if (projectileLogic.tileLogic != null)
        {
            projectileLogic.tileLogic.tileOccupier = null;
        }

        if (handleVisual)
        {
            new DestroyProjectileCommand(projectileLogic).AddToQueue();
        }
        
        //unregister on turn start!
        projectileLogic.UnregisterOnTurnStartEvent();

        //remove from player logic
        projectileLogic.playerLogic.projectileLogics.Remove(projectileLogic);

        //remove from dictionary
        ProjectileLogic.ProjectileLogicsByID.Remove(projectileLogic.uniqueID);
    }

    public void CreateItemLogic(TileLogic tileLogic, WeaponSOAsset weaponSOAsset)
    {
        ItemLogic itemLogic = new ItemLogic(weaponSOAsset);

        tileLogic.itemLogic = itemLogic;

        new CreateItemCommand(itemLogic, tileLogic).AddToQueue();
    }

    public TileOccupier TryMeleeCombatLogic(UnitLogic attacker, UnitLogic victim)
    {
        TileOccupier successfulAttack = null;

        victim.tileLogic.tileOccupier = null;
        List<TileLogic> tilesToVictim = GeneratePath(attacker.tileLogic, victim.tileLogic, false);
        victim.tileLogic.tileOccupier = victim;

        //check to see if there were any actionPoints to spend, and they should attack anyway
        //The spaces it would take to move, except the last one, how much health should be reduced from the victim
        if (tilesToVictim == null || tilesToVictim.Count - 1 > attacker.remainingActionPoints )
        {
            return successfulAttack;
        }
        //retrieve the direction of the port on the attacker
        TileLogic tileBeforeVictim = tilesToVictim[tilesToVictim.Count - 2];
        TileLogic victimsTile = tilesToVictim[tilesToVictim.Count - 1];


        Direction directionOfAttackerPort = tileBeforeVictim.GetDirectionFromTileLogic(victimsTile);
        PortLogic portLogicOfAttackerPort = attacker.DirectionToPortLogic(directionOfAttackerPort);

        //check to make sure the port holds a melee weapon
        if (portLogicOfAttackerPort.weaponLogic != null && portLogicOfAttackerPort.weaponLogic.weaponSOAsset.weaponType == WeaponType.Melee)
        {
            successfulAttack = victim;
        }

        //retrieve the direction of the port on the victim
        Direction directionOfVictimPort = victimsTile.GetDirectionFromTileLogic(tileBeforeVictim);
        PortLogic portLogicOfVictimPort = victim.DirectionToPortLogic(directionOfVictimPort);

        //check to make sure the port holds a melee weapon
        if (portLogicOfVictimPort.weaponLogic != null && portLogicOfVictimPort.weaponLogic.weaponSOAsset.weaponType == WeaponType.Melee && successfulAttack == null)
        {
            successfulAttack = attacker;
        }

        return successfulAttack;
    }

    public void DestroyUnitLogic(UnitLogic unitLogic, bool handleVisual)
    {
        Debug.Log("doing logical destroy");
        if (unitLogic == unitLogic.playerLogic.GetSelectedUnit())
        {
            unitLogic.playerLogic.DeselectUnitLogic(false);
        }

        unitLogic.tileLogic.tileOccupier = null;
        unitLogic.tileLogic = null;

        UnitLogic.unitLogicsByID.Remove(unitLogic.uniqueID);
        foreach(PortLogic p in unitLogic.portLogics)
        {
            if (p.weaponLogic != null)
            {
                p.weaponLogic.UnregisterWeaponEffect();
                WeaponLogic.weaponLogicsByID.Remove(p.weaponLogic.uniqueID);
            }
            PortLogic.portLogicsByID.Remove(p.uniqueID);
        }


        unitLogic.UnregisterOnTurnEndEvent();

        if (handleVisual)
        {
            new DestroyUnitCommand(unitLogic).AddToQueue();

        }
    }

    public void MoveUnitLogicToTileLogic(UnitLogic unitLogic, TileLogic targetTileLogic, bool movedByPlayer)
    {
        //check for melee combat here
        //It is a melee combat if the target is occupied, and neither the victim nor attacker are moving off the tile
        UnitLogic victim = null;
        if (unitLogic.tileLogic == targetTileLogic)
        {
            return;
        }
        if (targetTileLogic.IsOccupied() && !targetTileLogic.IsDead())
        {
            if (unitLogic.playerLogic != targetTileLogic.tileOccupier.playerLogic)
            {
                if (targetTileLogic.tileOccupier.GetType() == typeof(UnitLogic))
                {
                    victim = (UnitLogic)TryMeleeCombatLogic(unitLogic, (UnitLogic)targetTileLogic.tileOccupier);
                    if (victim == null)
                    {
                        return;
                    }
                }
            }
        }

        List<TileLogic> path = new List<TileLogic>();

        if (victim != null)
        {
            //if the TileOccupier has been set because of melee combat, live temporarily remove it from the tile to search for a path, then reset it.
            TileOccupier tileOccupier = targetTileLogic.tileOccupier;
            targetTileLogic.tileOccupier = null;
            path = GeneratePath(unitLogic.tileLogic, targetTileLogic, false);
            targetTileLogic.tileOccupier = tileOccupier;
        }
        else
        {
            path = GeneratePath(unitLogic.tileLogic, targetTileLogic, false);
        }
        //the result of GeneratePath may be returned as null. Consider that it may be, always check it
        if (path != null)
        {
            if (path.Count > 1)
            {
                if (path.Count - 1 > unitLogic.remainingActionPoints)
                {
                    //there is no path to this target with the number of action points availible
                    return;
                }
            }
            else
            {
                return;
            }
            
            if (movedByPlayer)
            { 
                //player moved, therefore do the visual
                new DeselectUnitCommand(unitLogic).AddToQueue();
                new ClearMoveRangeCommand(unitLogic).AddToQueue();
                new MoveUnitCommand(unitLogic, path).AddToQueue();
                
            }

            //this should handle melee combat
            for (int i = 0; i < path.Count - 1; i++)
            {
                //There may be a time where we only want to move the container, if we need to move tiles purely for logic, just fill the queue beforehand instead
                //      This would allow the container to only get each tile in the path it can move through
                MoveOneTile(unitLogic, path[i], path[i+1], victim);
            }

            if (movedByPlayer)
            {
                new SelectUnitCommand(unitLogic).AddToQueue();
                new ShowMoveRangeCommand(unitLogic).AddToQueue();
            }
        }
    }

    void MoveOneTile(UnitLogic unitLogic, TileLogic current, TileLogic destination, UnitLogic victim)
    {
        if (unitLogic.remainingActionPoints <= 0)
        {
            return;
        }
        Debug.Log("Doing logical one tile move");
        bool shouldMove = true;
        //we are moving in this step, so subtract remaining action points
        unitLogic.remainingActionPoints--;

        if (victim != null)
        {
            if (destination.tileOccupier != null)
            {
                if (victim == unitLogic)
                {
                    //Only move in this direction if the victim won't die
                    MeleeCombatResult((UnitLogic)destination.tileOccupier, unitLogic);
                    shouldMove = false;
                }
                else
                {
                    //there is only one move for melee attacks, so this unit can't move after the attack
                    unitLogic.remainingActionPoints = 0;
                    shouldMove = MeleeCombatResult(unitLogic, victim);
                }
            }
        }

        if (shouldMove)
        {
            //check for item pick up
            if (destination.itemLogic != null)
            {
                Direction dir = current.GetDirectionFromTileLogic(destination);
                if (dir != Direction.Null)
                {
                    unitLogic.EquipItem(dir, destination.itemLogic, destination, true);
                }
            }
            destination.tileOccupier = unitLogic;
            unitLogic.tileLogic.tileOccupier = null;
            unitLogic.tileLogic = destination;

            //create command for this action
            new MoveOneTileCommand(unitLogic, current, destination).AddToQueue();
        }
    }

    bool MeleeCombatResult(UnitLogic attacker, UnitLogic victim)
    {

        bool attackSucceeded = victim.AttackedBy(attacker.tileLogic);
        if (!attackSucceeded)
        {
            new FailMeleeAttackCommand(attacker, victim).AddToQueue();
        }
        return attackSucceeded;

    }
    #endregion

    public void RotateUnitLogic(UnitLogic unitLogic, bool clockwise)
    {
        //Rotate PortLogics
        unitLogic.RotatePortLogics(clockwise);

        //create shape in unity
        new RotateUnitCommand(unitLogic, clockwise).AddToQueue();

    }

    void CreateTileLogic(int x, int y)
    {
        TileLogic tileLogic = new TileLogic(x, y);
        tileLogics[x, y] = tileLogic;

        new CreateTileCommand(tileLogic, x, y).AddToQueue();

    }

    void CreatePortLogic(UnitLogic unitLogic)
    {
        //add the ports, and assign them to their locations in the port array
        for (int i = 0; i < GlobalSettings.instance.portsPerUnit; i++)
        {

            unitLogic.CreatePortLogic(i);
        }
    }

    //walks along a path and equips every item lying on it, returning the tiles the items were picked up from
    List<TileLogic> CollectWeaponLogicsAlongPath(UnitLogic unitLogic, List<TileLogic> path)
    {
        List<TileLogic> collectedTiles = new List<TileLogic>();
        TileLogic previousTile = null;

        for (int i = 0; i < path.Count; i++)
        {
            //the first tile is where the unit stands, so there is nothing to pick up there
            if (i != 0 && path[i].itemLogic != null)
            {
                Debug.Log("A weapon to pick up!");
                Direction dir = previousTile.GetDirectionFromTileLogic(path[i]);
                if (dir != Direction.Null)
                {
                    Debug.Log("Moved in direction: " + dir);
                    unitLogic.EquipItem(dir, path[i].itemLogic, path[i], false);
                    collectedTiles.Add(path[i]);
                }
            }
            previousTile = path[i];
        }
        return collectedTiles;
    }

    //gives the port a random weapon with a one in six chance
    bool TestWeapon(PortLogic portLogic)
    {
        if (UnityEngine.Random.Range(0, 6) < 1)
        {
            portLogic.weaponLogic = new WeaponLogic(portLogic, GlobalSettings.instance.weaponFactory.GetRandomWeapon());
            new EquipWeaponCommand(portLogic.weaponLogic, portLogic).AddToQueue();
            return true;
        }
        return false;
    }

    List<TileLogic> GeneratePath(TileLogic sourceTile, TileLogic targetTile, bool ignoreOccupiedTiles)
    {
        //stores the distance to node
        Dictionary<TileLogic, float> distance = new Dictionary<TileLogic, float>();
        //stores the previous node in the shortest path
        Dictionary<TileLogic, TileLogic> previous = new Dictionary<TileLogic, TileLogic>();
        //nodes that still need to be considered in the calculation
        List<TileLogic> unseen = new List<TileLogic>();

        //load starting nodes, no previous node because this is the start of the path, and source's distance is 0
        distance[sourceTile] = 0;
        previous[sourceTile] = null;

        //compute initial data for all tiles in the search area
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                TileLogic candidateTile = tileLogics[x, y];

                //if the spot on the 2d array has a tileLogic in it
                if (candidateTile != null)
                {
                    //it cannot be the source tile, because we manually put it in before this point
                    if (candidateTile != sourceTile)
                    {
                        //if it is not the source tile, then it is infinitely hard to get to
                        distance[candidateTile] = Mathf.Infinity;
                        //we set the prevoiuse item in the table to null because we have not seen this item before.
                        previous[candidateTile] = null;


                    }
                    //add all the tiles into the unseen group
                    unseen.Add(candidateTile);
                }
            }
        }

        while (unseen.Count > 0)
        {
            //find the nearest tile that hasn't been marked visited yet
            TileLogic closestTileLogic = null;
            foreach (TileLogic candidateTile in unseen)
            {
                if (closestTileLogic == null)
                {
                    closestTileLogic = candidateTile;
                }
                else
                {
                    //in the dictionary distance, we can access the tile based on it's key(the tileLogic), and retreive the distance it has from the source
                    if (distance[candidateTile] < distance[closestTileLogic])
                    {
                        closestTileLogic = candidateTile;
                    }
                }
            }

            //if we have arrived at our destination, we can break out of this loop,
            if (closestTileLogic == targetTile)
            {
                break;
            }

            //if not, we do know about this node
            unseen.Remove(closestTileLogic);

            //evaluate the potential path
            foreach (KeyValuePair<Direction, TileLogic> entry in closestTileLogic.neighbors)
            {
                TileLogic candidateTargetTileLogic = entry.Value;

                //retrieve the distance attached to the closest tile logic. Whenever a calculation happens, this distance gets updated as the current best to get there.
                float alternateRoute = distance[closestTileLogic] + CostToEnterTile(candidateTargetTileLogic, ignoreOccupiedTiles);
                if (alternateRoute < distance[candidateTargetTileLogic])
                {
                    distance[candidateTargetTileLogic] = alternateRoute;
                    previous[candidateTargetTileLogic] = closestTileLogic;
                }
            }
        }
        
        //if the target has never been assigned a previous node, then it's impossible to get there.
        if (previous[targetTile] == null)
        {
            return null;
        }
        //create a list that stores the path by going backwards through the distances
        List<TileLogic> path = new List<TileLogic>();
        TileLogic current = targetTile;

        while (current != null)
        {
            path.Add(current);
            current = previous[current];
        }

        //since this is currently a list backwards, use the List reverse function
        path.Reverse();

        return path;
    }

    //generates a table where each tile has access to which other tile from each direction
    void GeneratePathFindingGraph()
    {
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                TileLogic tileLogic = tileLogics[x, y];

                //this can happen because we empty out the 2d array to create some shapes
                if (tileLogic != null)
                {
                    //right direction except at right edge
                    if (x < width - 1)
                    {
                        if (tileLogics[x + 1, y] != null)
                        {
                            tileLogic.neighbors.Add(Direction.Right, tileLogics[x + 1, y]);
                        }
                    }
                    //left direction except at left edge
                    if (x > 0)
                    {
                        if (tileLogics[x - 1, y] != null)
                        {
                            tileLogic.neighbors.Add(Direction.Left, tileLogics[x - 1, y]);
                        }

                    }

                    //if the row we are on is even or odd number, perform different logic
                    if (y % 2 == 0)
                    {

                        //up right for even rows except on the top
                        if (y < height - 1)
                        {
                            //in even rows, find the upper leftright
                            if (tileLogics[x, y + 1] != null)
                            {
                                tileLogic.neighbors.Add(Direction.UpperRight, tileLogics[x, y + 1]);
                            }

                            //Do not assign upper right on top of left edge
                            if (x > 0)
                            {
                                if (tileLogics[x - 1, y + 1] != null)
                                {
                                    tileLogic.neighbors.Add(Direction.UpperLeft, tileLogics[x - 1, y + 1]);
                                }

                            }
                        }
                        if (y > 0)
                        {
                            //in even rows, find lower right
                            if (tileLogics[x, y - 1] != null)
                            {
                                tileLogic.neighbors.Add(Direction.LowerRight, tileLogics[x, y - 1]);
                            }

                            //Do not assign lower right on top of left edge
                            if (x > 0)
                            {
                                if (tileLogics[x - 1, y - 1] != null)
                                {
                                    tileLogic.neighbors.Add(Direction.LowerLeft, tileLogics[x - 1, y - 1]);
                                }

                            }
                        }
                    }
                    else
                    {
                        //do the same behavior as above but with offset relative to the right
                        if (y < height - 1)
                        {
                            //in even rows, find the upper left thats actually to the right
                            if (tileLogics[x, y + 1] != null)
                            {
                                tileLogic.neighbors.Add(Direction.UpperLeft, tileLogics[x, y + 1]);
                            }

                            //Do not assign upper right on top of left edge
                            if (x < width - 1)
                            {
                                if (tileLogics[x + 1, y + 1] != null)
                                {
                                    tileLogic.neighbors.Add(Direction.UpperRight, tileLogics[x + 1, y + 1]);
                                }

                            }
                        }
                        if (y > 0)
                        {
                            //in even rows, find lower left thats actually to the right
                            if (tileLogics[x, y - 1] != null)
                            {
                                tileLogic.neighbors.Add(Direction.LowerLeft, tileLogics[x, y - 1]);
                            }

                            //Do not assign lower right on top of left edge
                            if (x < width - 1)
                            {
                                if (tileLogics[x + 1, y - 1] != null)
                                {
                                    tileLogic.neighbors.Add(Direction.LowerRight, tileLogics[x + 1, y - 1]);
                                }

                            }
                        }

                    }
                }
            }
        }
    }

    //to be later mixed with the walk in port cost calculations, GetDirectPathDistance calculates how many tiles unit will move along
    int GetDirectPathDistance(TileLogic sourceTileLogic, TileLogic targetTileLogic)
    {
        List<TileLogic> path = GeneratePath(sourceTileLogic, targetTileLogic, true);
        if (path == null)
        {
            Debug.LogError("A direct path was null, did the source and target exist?");
            //uneccesary, but still good safeguard in case of error
            return -1;
        }
        else
        {
            Debug.Log("path length: " + path.Count);
            return GeneratePath(sourceTileLogic, targetTileLogic, true).Count;

        }
        
    }

    //Used for pathfinding a germ from one place to another in the map
    float CostToEnterTile(TileLogic target, bool ignoreOccupiedTiles)
    {
        if (target.IsOccupied() && !ignoreOccupiedTiles)
        {
            return Mathf.Infinity;
        }
        return 1;
    }
}
