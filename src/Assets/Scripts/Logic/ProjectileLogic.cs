/*
 * Models a projectile fired by a unit. The constructor places it on the shooter's tile, registers
 * it with its owner and a static ID map, and subscribes it to the owner's turn start. Each turn
 * start runs MoveForTurn, which steps it one tile at a time in a fixed direction, up to its speed,
 * and queues one visual move command per step. It is destroyed on leaving the board or on reaching
 * an occupied tile.
 */
using UnityEngine;
using Assets.Scripts.Visual.VisualCommand;
using System.Collections.Generic;

namespace Assets.Scripts.Logic {
    public class ProjectileLogic : TileOccupier {
        public ProjectileSOAsset projectileSOAsset;
        /// <summary>
        /// Dictionary.Add throws if the ID is already present.
        /// </summary>
        public static Dictionary<int, ProjectileLogic> ProjectileLogicsByID = new Dictionary<int, ProjectileLogic>();
        public override PlayerLogic playerLogic { get; set; }
        public override TileLogic tileLogic { get; set; }
        public override int uniqueID { get; set; }


        public delegate void MyStartTurnDelegate();
        public event MyStartTurnDelegate StartTurnEvent;

        public Direction direction;
        public int damage;

        public ProjectileLogic(ProjectileSOAsset projectileSOAsset, UnitLogic sourceUnit, Direction direction) {
            this.projectileSOAsset = projectileSOAsset;
            this.playerLogic = sourceUnit.playerLogic;
            playerLogic.projectileLogics.Add(this);
            this.tileLogic = sourceUnit.tileLogic;
            this.damage = projectileSOAsset.damage;
            // The source tile is claimed only when it is empty; otherwise its occupier stays, and
            // the projectile just records that tile as its position.
            if (tileLogic.tileOccupier == null) {
                tileLogic.tileOccupier = this;
            }
            this.direction = direction;
            this.uniqueID = IDFactory.GetUniqueID();
            ProjectileLogicsByID.Add(uniqueID, this);
            playerLogic.StartTurnEvent += OnTurnStart;
        }

        public void UnregisterOnTurnStartEvent() {
            playerLogic.StartTurnEvent -= OnTurnStart;
        }

        public void OnTurnStart() {
            MoveForTurn(false);
        }

        /// <summary>
        /// With speed 2 and two empty tiles ahead, two moves and two MoveProjectileOneTileCommands
        /// are queued in order.
        /// </summary>
        public void MoveForTurn(bool onCreation) {

            for (int i = 0; i < projectileSOAsset.speed; i++) {
                TileLogic destination = tileLogic.GetTileLogicFromDirection(direction);
                if (destination != null) {

                    bool moveToTile = true;
                    if (destination.tileOccupier != null) {
                        moveToTile = ProjectileCombat(destination.tileOccupier);
                    } 
                    
                    if (moveToTile){
                        TileLogic previousTileLogic = tileLogic;

                        tileLogic.tileOccupier = null;
                        tileLogic = destination;
                        destination.tileOccupier = this;

                        new MoveProjectileOneTileCommand(this, previousTileLogic, destination).AddToQueue();
                    } else {
                        GlobalSettings.instance.tableLogic.DestroyProjectileLogic(this, true);
                        break;
                    }
                    

                } else {
                    GlobalSettings.instance.tableLogic.DestroyProjectileLogic(this, true);
                    break;
                }
            }
        }

        public bool ProjectileCombat(TileOccupier other) {
            if (other.playerLogic == playerLogic) {
                return false;
            } else {
                // The type check is exact, so subclasses of UnitLogic are not attacked; either way
                // false is returned, so any occupied tile ends the projectile.
                if (other.GetType().Equals(typeof(UnitLogic))) {
                    ((UnitLogic)other).AttackedBy(tileLogic);
                } 
                return false;
            }
        }
    }
}
