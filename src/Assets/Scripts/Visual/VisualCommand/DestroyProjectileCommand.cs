/*
 * Removes a projectile's on-screen object when the command runs, spawning a particle effect at its
 * position and dropping its entry from ProjectileVisual's ID map.
 */
using Assets.Scripts.Logic;
using UnityEngine;

namespace Assets.Scripts.Visual.VisualCommand {
    public class DestroyProjectileCommand : Command {
        private ProjectileLogic projectileLogic;
        public DestroyProjectileCommand(ProjectileLogic projectileLogic) {
            this.projectileLogic = projectileLogic;
        }

        public override void StartCommandExecution() {
            VisualDestroyProjectile();
            base.StartCommandExecution();
        }

        private void VisualDestroyProjectile() {
            Debug.Log("Visually Destroying projectile " + projectileLogic.uniqueID);

            // Returning here skips only the visual removal; StartCommandExecution still calls the
            // base method afterwards.
            if (!ProjectileVisual.projectileGameObjectByID.TryGetValue(projectileLogic.uniqueID, out GameObject projectileGO)) {
                Debug.LogError("Tried to delete a Projectile Logic that had no corresponding GameObject");
                return;
            }

            UnityEngine.Object.Instantiate(GlobalSettings.instance.projectileParticlesGO, projectileGO.transform.position, projectileGO.transform.rotation);
            // Removing the entry first means later lookups by this ID fail instead of finding a
            // destroyed object.
            ProjectileVisual.projectileGameObjectByID.Remove(projectileLogic.uniqueID);
            UnityEngine.Object.Destroy(projectileGO);
        }

    }
}
