/*
 * Replays one step of a projectile's move on screen. It resolves the projectile's GameObject and
 * both tiles' GameObjects from the static ID maps and hands the tiles to the projectile's
 * ProjectileVisual component.
 */
using Assets.Scripts.Logic;
using UnityEngine;

namespace Assets.Scripts.Visual.VisualCommand {
    public class MoveProjectileOneTileCommand : Command {
        private ProjectileLogic projectileLogic;
        private TileLogic currentTileLogic;
        private TileLogic destinationTileLogic;

        /// <summary>
        /// The tiles are captured when the step is queued, so each command replays its own step
        /// even after the logic has moved further in the same turn.
        /// </summary>
        public MoveProjectileOneTileCommand(ProjectileLogic projectileLogic, TileLogic currentTileLogic, TileLogic destinationTileLogic) {
            this.projectileLogic = projectileLogic;
            this.destinationTileLogic = destinationTileLogic;
            this.currentTileLogic = currentTileLogic;
        }

        /// <summary>
        /// Unlike the create and destroy commands, this does not call base.StartCommandExecution.
        /// </summary>
        public override void StartCommandExecution() {

            VisualMoveProjectile();
        }

        private void VisualMoveProjectile() {
            if (!ProjectileVisual.projectileGameObjectByID.TryGetValue(projectileLogic.uniqueID, out GameObject projectileGO)) {
                Debug.LogError("No GameObject found for projectileLogic in MoveProjectileOneTileCommand");
            }
            if (!TileVisual.tileGameObjectsByID.TryGetValue(currentTileLogic.uniqueID, out GameObject currentTileGO)) {
                Debug.LogError("tileLogic could not be found in the tileGameObjectsByID dictionary.");
            }

            if (!TileVisual.tileGameObjectsByID.TryGetValue(destinationTileLogic.uniqueID, out GameObject destinationTileGO)) {
                Debug.LogError("tileLogic could not be found in the tileGameObjectsByID dictionary.");
            }

            ProjectileVisual projectileVisual = projectileGO.GetComponent<ProjectileVisual>();
            projectileVisual.MoveProjectileOneTile(currentTileGO, destinationTileGO);

        }

    }
}
