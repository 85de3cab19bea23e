/*
 * Builds the on-screen object for a new projectile when the command runs. It finds the GameObject
 * of the given tile, spawns the projectile's prefab there with its sprite and its owner's color,
 * and tags it with the projectile's ID. It then registers it in ProjectileVisual's map and plays
 * the shot sound.
 */
using Assets.Scripts.Logic;
using UnityEngine;

namespace Assets.Scripts.Visual.VisualCommand {
    public class CreateProjectileCommand : Command {

        private ProjectileLogic projectileLogic;
        private TileLogic tileLogic;
        public CreateProjectileCommand(ProjectileLogic projectileLogic, TileLogic tileLogic) {
            this.projectileLogic = projectileLogic;
            this.tileLogic = tileLogic;
        }

        public override void StartCommandExecution() {
            VisualCreateProjectile();
            base.StartCommandExecution();
        }
        private void VisualCreateProjectile() {
            Debug.Log("Visually Creating Projectile");

            if (!TileVisual.tileGameObjectsByID.TryGetValue(tileLogic.uniqueID, out GameObject tileGO)) {
                Debug.LogError("tileLogic could not be found in the unitGameObjectsByID dictionary.");
            }

            GameObject projectileGO = UnityEngine.Object.Instantiate(projectileLogic.projectileSOAsset.projectilePrefab, tileGO.transform.position + new Vector3(0, 0, -0.08f), Quaternion.identity);
            projectileGO.GetComponent<SpriteRenderer>().sprite = projectileLogic.projectileSOAsset.projectileSprite;
            projectileGO.GetComponent<SpriteRenderer>().color = projectileLogic.playerLogic.playerSOAsset.unitColor;
            projectileGO.AddComponent<IDHolder>().uniqueID = projectileLogic.uniqueID;

            // Move and destroy commands find the object through this entry; Add throws if the ID
            // is already registered.
            ProjectileVisual.projectileGameObjectByID.Add(projectileLogic.uniqueID, projectileGO);

            Audio.instance.SoundEffectsPlay("shootSound");
        }


    }
}
