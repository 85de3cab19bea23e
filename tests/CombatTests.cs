/*
 * Sets up fights in a fresh game and checks their outcome through germ, port, weapon and
 * projectile state. Find and Neighbours pick a germ of the side to play, and a direction, from the
 * live board, so tests hold wherever germs stand; Ahead, Free and Back then measure tiles from
 * there. Arm lays a weapon on the germ's own tile and equips it straight into a chosen port.
 * WalkOnto instead gets the weapon into the port facing the step by walking onto it. Turns pass
 * with "key Space" and a wait; attacks come from "key S", the Attack button or a click on an enemy
 * tile.
 */
using System;
using System.Linq;
using Assets.Scripts.Logic;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Spore attacks, melee, shields, rockets and flagella, played through the example.</summary>
    public class CombatTests : Play
    {
        private static GlobalSettings Settings => GlobalSettings.instance;

        // Tiles and germs are compared by place and ID: xunit would never end printing them.
        private static string Place(TileLogic tile) => tile?.GetLocation();

        /// <summary>
        /// ID of whatever stands on the tile, or null when it is empty.
        /// </summary>
        private static int? Occupant(TileLogic tile) => tile.tileOccupier?.uniqueID;

        /// <summary>
        /// Places of every projectile still in play, read as the list of spores.
        /// </summary>
        private static string[] Spores => ProjectileLogic.ProjectileLogicsByID.Values.Select(s => Place(s.tileLogic)).ToArray();

        private static Direction Back(Direction d) => Settings.directionToOppositeDirection[d];

        /// <summary>
        /// Next direction round, wrapping 5 to 0; for example, UpperRight (0) gives Right (1).
        /// </summary>
        private static Direction Clockwise(Direction d) => (Direction)(((int)d + 1) % 6);

        private static TileLogic Ahead(TileLogic tile, Direction d, int steps)
        {
            // Once a step leaves the board the tile is null and stays null; zero steps return the
            // tile itself.
            for (; steps > 0 && tile != null; steps--) tile = tile.GetTileLogicFromDirection(d);
            return tile;
        }

        /// <summary>The next n tiles in direction d are empty.</summary>
        private static bool Free(TileLogic tile, Direction d, int n) =>
            Enumerable.Range(1, n).All(i => Ahead(tile, d, i) is TileLogic t && !t.IsOccupied() && t.itemLogic == null);

        /// <summary>A germ of the side to play, and a direction from its tile, that fit.</summary>
        private static (UnitLogic germ, Direction d) Find(Func<TileLogic, Direction, bool> fits)
        {
            // Germs of the side to play are tried in order, and for each germ the directions in
            // the settings' order; the first pair that fits wins, and if none fits, an exception
            // is thrown.
            foreach (UnitLogic germ in Germs(Turn))
            {
                foreach (Direction d in Settings.indexToTileNeighborDirection)
                {
                    if (fits(germ.tileLogic, d)) return (germ, d);
                }
            }
            throw new InvalidOperationException("no germ fits");
        }

        /// <summary>A germ of the side to play next to an enemy germ, and the way to it.</summary>
        private static (UnitLogic germ, UnitLogic enemy, Direction d) Neighbours()
        {
            (UnitLogic germ, Direction d) = Find((tile, d) => Ahead(tile, d, 1)?.tileOccupier is UnitLogic other && other.playerLogic != Turn);
            // Find has already shown that an enemy germ stands one tile away in d, so this cast
            // holds.
            return (germ, (UnitLogic)Ahead(germ.tileLogic, d, 1).tileOccupier, d);
        }

        /// <summary>Lays the weapon on the germ's tile and fits it in the port facing d.</summary>
        private static PortLogic Arm(UnitLogic germ, Direction d, WeaponSOAsset weapon)
        {
            // The weapon becomes an item on the germ's own tile and is equipped from there into
            // the port facing d, without a walk; AttackNeedsASporeWeaponAndAP shows the germ still
            // has 3 AP afterwards.
            Settings.tableLogic.CreateItemLogic(germ.tileLogic, weapon);
            germ.EquipItem(d, germ.tileLogic.itemLogic, germ.tileLogic, true);
            return germ.DirectionToPortLogic(d);
        }

        /// <summary>Lays the weapon on the next tile in direction d and walks the germ onto it.</summary>
        private static void WalkOnto(UnitLogic germ, Direction d, WeaponSOAsset weapon)
        {
            // The germ ends one tile on in d with the weapon in the port facing d, and the walk
            // costs one AP.
            TileLogic tile = Ahead(germ.tileLogic, d, 1);
            Settings.tableLogic.CreateItemLogic(tile, weapon);
            Click(germ.tileLogic);
            Do("key M");
            Click(tile);
            Do("wait 3");
        }

        /// <summary>
        /// Width of the health bar, which follows the remaining health: 75 of 100 gives 0.75.
        /// </summary>
        private static float Bar(UnitLogic germ) =>
            UnitVisual.unitGameObjectsByID[germ.uniqueID].GetComponent<UnitVisual>().healthBarImage.rectTransform.sizeDelta.x;

        /// <summary>Whether each germ's scale wavers within 1.5 s.</summary>
        private static bool[] Shaken(params UnitLogic[] germs)
        {
            // Takes 45 samples 0.03 s apart; a germ counts as shaken if its scale differs from one
            // at any of them.
            bool[] shaken = new bool[germs.Length];
            for (int frame = 0; frame < 45; frame++)
            {
                Do("wait 0.03");
                for (int i = 0; i < germs.Length; i++)
                {
                    shaken[i] |= UnitVisual.unitGameObjectsByID[germs[i].uniqueID].transform.localScale != Vector3.one;
                }
            }
            return shaken;
        }

        [Fact]
        public void AttackKeyFiresEachSporeWeaponOutOfItsPortAndSpendsAllAP()
        {
            StartGame();
            (UnitLogic germ, Direction d) = Find((tile, d) => Free(tile, d, 3));
            WalkOnto(germ, d, Settings.sporeLobberWeapon);
            // A second free direction from the new tile gets a cannon, whose spore lands one tile
            // out.
            Direction e = Settings.indexToTileNeighborDirection.First(x => x != d && Free(germ.tileLogic, x, 1));
            Arm(germ, e, Settings.sporeCannonWeapon);
            // S fires every spore weapon at once and uses up the 2 AP left after the walk, so one
            // press yields both spores.
            Do("key S", "wait 2");
            Assert.Equal(0, germ.remainingActionPoints);
            // Both lists are sorted, so only the set of places counts, not the order.
            Assert.Equal(new[] { Place(Ahead(germ.tileLogic, d, 2)), Place(Ahead(germ.tileLogic, e, 1)) }.OrderBy(p => p), Spores.OrderBy(p => p));
        }

        [Fact]
        public void AttackNeedsASporeWeaponAndAP()
        {
            StartGame();
            (UnitLogic germ, Direction d) = Find((tile, d) => Free(tile, d, 2) && Free(tile, Clockwise(d), 2));
            Arm(germ, Back(d), Settings.spikeWeapon);
            Click(germ.tileLogic);
            // A spike alone gives nothing to fire, so Attack leaves the AP at 3.
            Do("button Attack", "wait 2");
            Assert.Equal(3, germ.remainingActionPoints);
            Arm(germ, d, Settings.sporeLobberWeapon);
            // The first Attack fires the lobber in d and spends the AP. After D turns it
            // clockwise, the second Attack fires nothing, though the two tiles that way are free,
            // so one spore remains.
            Do("button Attack", "wait 2", "key D", "wait 1", "button Attack", "wait 2");
            Assert.Equal(Place(Ahead(germ.tileLogic, d, 2)), Assert.Single(Spores));
        }

        [Fact]
        public void SporeStaysOverTheOtherSidesTurnThenMovesOnAndVanishesAtTheEdge()
        {
            StartGame();
            (UnitLogic germ, Direction d) = Find((tile, d) => Free(tile, d, 4) && Ahead(tile, d, 5) == null);
            WalkOnto(germ, d, Settings.sporeLobberWeapon);
            // Through the other side's turn, the spore stays where it landed.
            Do("key S", "wait 2", "key Space", "wait 3");
            Assert.Equal(Place(Ahead(germ.tileLogic, d, 2)), Assert.Single(Spores));
            // Ending that turn moves the spore on, after which it is gone and leaves no occupant
            // on the next tile.
            Do("key Space", "wait 3");
            Assert.Empty(Spores);
            Assert.Null(Occupant(Ahead(germ.tileLogic, d, 3)));
        }

        /// <summary>The germ three tiles ahead has a shield, facing the spore or in the next port round.</summary>
        [Theory]
        [InlineData(true, false, 75, 100)]
        [InlineData(true, true, 100, 75)]
        [InlineData(false, true, 100, 100)]
        public void SporeStopsAtTheFirstGermInItsWayAndHurtsAnEnemyOrItsFacingShield(bool enemy, bool facing, int health, int shieldHealth)
        {
            StartGame();
            (UnitLogic germ, Direction d) = Find((tile, d) => Free(tile, d, 3));
            TileLogic far = Ahead(germ.tileLogic, d, 3);
            // The target stands three tiles out, one past where the spore lands, and is either an
            // enemy or a germ of the attacker's own side.
            Settings.tableLogic.CreateUnitLogic(enemy ? Turn.otherPlayer : Turn, far, Settings.unitSOAsset);
            UnitLogic target = (UnitLogic)far.tileOccupier;
            Arm(germ, d, Settings.sporeLobberWeapon);
            // The shield faces back along d toward the spore, or is one port clockwise from there.
            PortLogic shield = Arm(target, facing ? Back(d) : Clockwise(Back(d)), Settings.ShieldWeapon);
            Click(germ.tileLogic);
            Do("key S", "wait 2", "key Space", "wait 3", "key Space", "wait 3");
            Assert.Empty(Spores);
            Assert.Equal(target.uniqueID, Occupant(far));
            // In the three cases, an enemy with its shield aside loses 25 health, an enemy facing
            // with the shield has 25 taken from the shield instead, and a germ of the attacker's
            // own side takes nothing.
            Assert.Equal(health, target.remainingHealthPoints);
            Assert.Equal(shieldHealth, shield.weaponLogic.health);
        }

        [Fact]
        public void AdjacentLobberHitsWithItsSporeDamage()
        {
            StartGame();
            (UnitLogic germ, UnitLogic enemy, Direction d) = Neighbours();
            Arm(germ, d, Settings.sporeLobberWeapon);
            Click(germ.tileLogic);
            // Fired from beside the enemy, the lobber hurts it at once for 25, and no spore is
            // left on the board.
            Do("key S", "wait 2");
            Assert.Empty(Spores);
            Assert.Equal(germ.uniqueID, Occupant(germ.tileLogic));
            Assert.Equal(75, enemy.remainingHealthPoints);
            Assert.Equal(0.75f, Bar(enemy), 3);
        }

        /// <summary>Each germ has a spike, in the port facing the other or in the next port round.</summary>
        [Theory]
        [InlineData(false, true, "attacker")]
        [InlineData(true, true, "victim")]
        [InlineData(false, false, "none")]
        public void MeleePopsByTheSpikesInTheFacingPorts(bool attackerFaces, bool victimFaces, string popped)
        {
            StartGame();
            (UnitLogic germ, UnitLogic enemy, Direction d) = Neighbours();
            TileLogic home = germ.tileLogic, target = enemy.tileLogic;
            // Victim facing alone pops the attacker, both facing pops the victim, and neither
            // facing pops no one.
            Arm(germ, attackerFaces ? d : Clockwise(d), Settings.spikeWeapon);
            Arm(enemy, victimFaces ? Back(d) : Clockwise(Back(d)), Settings.spikeWeapon);
            Click(home);
            // Clicking the enemy tile with the germ selected makes the melee attack, and the wait
            // lets it play out.
            Click(target);
            Do("wait 3");
            Assert.Equal(popped != "attacker", Germs(Turn).Contains(germ));
            Assert.Equal(popped != "victim", Germs(Turn.otherPlayer).Contains(enemy));
            Assert.Equal(popped != "victim", UnitVisual.unitGameObjectsByID.ContainsKey(enemy.uniqueID));
            // The attacker's home is empty unless no one popped: the attacker either died or moved
            // into the popped victim's tile, as the next line checks.
            Assert.Equal(popped == "none" ? germ.uniqueID : null, Occupant(home));
            Assert.Equal((popped == "victim" ? germ : enemy).uniqueID, Occupant(target));
        }

        [Fact]
        public void ShieldFacingASpikeTakesTheHitBreaksAndShowsItsPort()
        {
            StartGame();
            (UnitLogic germ, UnitLogic enemy, Direction d) = Neighbours();
            TileLogic home = germ.tileLogic;
            Arm(germ, d, Settings.spikeWeapon);
            PortLogic shield = Arm(enemy, Back(d), Settings.ShieldWeapon);
            Click(home);
            Click(enemy.tileLogic);
            // Both germs shake from the blow, the attacker stays home and the enemy keeps full
            // health.
            Assert.Equal(new[] { true, true }, Shaken(germ, enemy));
            Assert.Equal(germ.uniqueID, Occupant(home));
            Assert.Equal(100, enemy.remainingHealthPoints);
            // The spent shield leaves its port, whose sprite shows again.
            Assert.True(shield.weaponLogic == null, "the shield is still on");
            Assert.True(PortVisual.portGameObjectsByID[shield.uniqueID].GetComponent<SpriteRenderer>().enabled);
        }

        [Fact]
        public void ShieldWearsDownUnderAnAdjacentCannonUntilItBreaks()
        {
            StartGame();
            (UnitLogic germ, UnitLogic enemy, Direction d) = Neighbours();
            Arm(germ, d, Settings.sporeCannonWeapon);
            PortLogic shield = Arm(enemy, Back(d), Settings.ShieldWeapon);
            Click(germ.tileLogic);
            Do("key S", "wait 2");
            // One adjacent cannon shot takes 50 of the shield's 100.
            Assert.Equal(50, shield.weaponLogic.health);
            // Two turn ends bring back the attacker's side, and the germ is selected again to fire
            // a second shot.
            Do("key Space", "wait 3", "key Space", "wait 3");
            Click(germ.tileLogic);
            Do("key S");
            Assert.Equal(0, shield.weaponLogic.health); // broken, until its removal is shown
            Do("wait 2");
            Assert.True(shield.weaponLogic == null, "the shield is still on");
            Assert.Equal(100, enemy.remainingHealthPoints);
        }

        [Fact]
        public void RocketPushesItsGermAwayAtTheEndOfItsSidesTurnWhenTheTileExists()
        {
            StartGame();
            (UnitLogic germ, Direction d) = Find((tile, d) => Free(tile, d, 1) && Free(tile, Back(d), 1));
            TileLogic start = germ.tileLogic;
            (UnitLogic edgeGerm, Direction outward) = Find((tile, d) => tile != start && Ahead(tile, Back(d), 1) == null);
            TileLogic edge = edgeGerm.tileLogic;
            Arm(edgeGerm, outward, Settings.rocketWeapon);
            WalkOnto(germ, d, Settings.rocketWeapon);
            Do("key Space", "wait 3");
            // Ending the germ's own side's turn pushes it one tile opposite the rocket's port,
            // back to its start, while the edge germ does not move.
            Assert.Equal(Place(start), Place(germ.tileLogic));
            Assert.Equal(Place(edge), Place(edgeGerm.tileLogic));
            Do("key Space", "wait 3");
            // Ending the other side's turn pushes nothing.
            Assert.Equal(Place(start), Place(germ.tileLogic));
        }

        [Fact]
        public void FlagellumAddsItsBuffWhenEquippedAndAtEachTurnStartOfItsSide()
        {
            StartGame();
            (UnitLogic germ, Direction d) = Find((tile, d) => Free(tile, d, 1));
            WalkOnto(germ, d, Settings.FlagellumWeapon);
            // Walking costs one AP and equipping the flagellum adds one back: 3 - 1 + 1 = 3.
            Assert.Equal(3, germ.remainingActionPoints);
            Do("key Space", "wait 3");
            Assert.Equal(3, germ.remainingActionPoints);
            Do("key Space", "wait 3");
            // At the next start of its side's turn the germ has 4, one more than the 3 each germ
            // starts with.
            Assert.Equal(4, germ.remainingActionPoints);
        }
    }
}
