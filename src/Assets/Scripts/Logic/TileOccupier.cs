/*
 * Base for anything on a tile, giving its owner, tile and ID as overridable properties.
 */
namespace Assets.Scripts.Logic {
    public abstract class TileOccupier {
        public virtual PlayerLogic playerLogic { get; set; }
        public virtual TileLogic tileLogic { get; set; }
        public virtual int uniqueID { get; set; }

        protected TileOccupier() {
            
        }
    }
}
