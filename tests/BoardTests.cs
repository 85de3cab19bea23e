/*
 * Plays the board side of the game through the inherited helpers and checks the results in the
 * shared static registries of logic and visual objects. The tests cover the starting layout,
 * neighbour geometry, selection, move mode, walking, item pickup, port turning, camera bounds and
 * hover texts. Each test starts a fresh game with StartGame and drives it with script steps passed
 * to Do, such as "key M", "wait 2" or "button Move". It then reads tile, germ and port state by
 * ID. Waits after steps let animated moves and turns finish before anything is asserted.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Seed 1, vs player: red begins with germs on tiles 5,0, 9,1 and 0,7; blue's are on
    /// 1,5, 1,6 and 3,6; flagellums lie on 6,2, 4,3, 4,4 and 6,4.</summary>
    public class BoardTests : Play
    {
        /// <summary>
        /// Tile colours in move mode: Reachable marks tiles the germ can walk to, and Enemy and Own
        /// mark the germs of each side inside the range. Assert.Equal compares them field by field
        /// with the SpriteRenderer colour, so the game must build exactly these values.
        /// </summary>
        private static readonly Color Reachable = new Color(0, 215 / 255f, 241 / 255f), Enemy = new Color(255, 0, 0), Own = new Color(0, 255, 0);

        [Fact]
        public void TheGameStartsWithTheBoardTheGermsOnTheirRingsTheItemsAndTheFirstTurn()
        {
            StartGame();
            // 80 tiles is the 10 by 8 board that Ring assumes, with x from 0 to 9 and y from 0 to
            // 7.
            Assert.Equal(80, TileVisual.tileGameObjectsByID.Count);
            foreach (PlayerLogic side in PlayerLogic.playerLogicsByID.Values)
            {
                // Red's germs sit on the outer ring 0 and blue's one ring in; for example, blue's
                // 1,6 gives min(1, 6, 8, 1) = 1.
                int ring = side.playerSOAsset.name == "Red" ? 0 : 1;
                Assert.Equal(3, Germs(side).Length);
                Assert.All(Germs(side), germ => Assert.Equal(ring, Ring(germ.tileLogic)));
            }
            // Each germ starts with its six ports in list order facing directions 0 to 5, so a
            // port's index equals its direction; the port-turning test relies on this.
            Assert.All(UnitLogic.unitLogicsByID.Values, germ => Assert.Equal(Enumerable.Range(0, 6).Cast<Direction>(), germ.portLogics.Select(p => p.assignedDirection)));
            Assert.All(UnitVisual.unitGameObjectsByID.Values, germ => Assert.Equal("3", Part<TextMeshProUGUI>(germ, "AP").text));
            // Items lie two or three rings in; for example, the flagellum on 6,2 gives min(6, 2,
            // 3, 5) = 2.
            Assert.All(TileLogic.tileLogicsByID.Values.Where(t => t.itemLogic != null), t => Assert.InRange(Ring(t), 2, 3));
            Assert.Equal("Red", Turn.playerSOAsset.name);
            // The turn message was printed when its text was set, yet GameObject.Find no longer
            // finds a Message object once StartGame returns.
            Assert.Contains("[Message Text] Red's Turn", Printed);
            Assert.Null(GameObject.Find("Message"));
            Assert.Equal("PLAYER: Red", Shown<TextMeshProUGUI>("Player Text").text);
            // Compared as strings, so only the digits Vector3.ToString prints have to match, not
            // the exact floats.
            Assert.Equal(new Vector3(14.63f, 6f, -10f).ToString(), Camera.main.transform.position.ToString());
            Assert.Equal(8f, Camera.main.orthographicSize);
        }

        [Fact]
        public void EveryNeighbourLiesOneTileAwayOnScreenInItsDirection()
        {
            StartGame();
            foreach (TileLogic tile in TileLogic.tileLogicsByID.Values)
            {
                // Tiles off the border must have all six neighbours; border tiles are only
                // compared with their own count, so the exact counts asserted at the end pin two
                // of them down.
                int inner = tile.x > 0 && tile.x < 9 && tile.y > 0 && tile.y < 7 ? 6 : tile.neighbors.Count;
                Assert.Equal(inner, tile.neighbors.Count);
                foreach ((Direction way, TileLogic next) in tile.neighbors)
                {
                    // Direction k points at 60 - 60k degrees: UpperRight (0) at 60, Right (1) at
                    // 0, and so on clockwise. Neighbouring centres lie about 1.732 apart, so for
                    // Right the step is (1.732, 0), checked to two decimals.
                    double angle = (60 - 60 * (int)way) * Math.PI / 180;
                    Vector3 step = Place(next) - Place(tile);
                    Assert.Equal(1.732 * Math.Cos(angle), step.x, 2);
                    Assert.Equal(1.732 * Math.Sin(angle), step.y, 2);
                }
            }
            // Corner 0,0 has only two neighbours, while 9,6 on the right edge has five.
            Assert.Equal(2, Tile(0, 0).neighbors.Count);
            Assert.Equal(5, Tile(9, 6).neighbors.Count);
        }

        [Fact]
        public void AClickSelectsAnOwnGermAnotherMovesTheSelectionAndARightClickDeselects()
        {
            StartGame();
            UnitLogic first = GermAt(5, 0), second = GermAt(9, 1);
            Click(first.tileLogic);
            Assert.True(Part<Transform>(first, "Selection").gameObject.activeSelf);
            Assert.Equal("HP: 100/100", Shown<TextMeshProUGUI>("Unit HP").text);
            Assert.Equal("AP: 3", Shown<TextMeshProUGUI>("Unit AP").text);
            Assert.True(Shown<Button>("Attack").interactable);
            // Slot 0 is white with a unit selected and gray with none, as the end of the test
            // shows.
            Assert.Equal(Color.white, Shown<Image>("Slot 0").color);
            Assert.Equal("selectCellSound", Audio.instance.effectsSource.clip.name);

            Click(second.tileLogic);
            Assert.False(Part<Transform>(first, "Selection").gameObject.activeSelf);
            Assert.True(Part<Transform>(second, "Selection").gameObject.activeSelf);
            // Germs are compared by reference through Assert.True, so a failure does not make
            // xunit try to print the germ.
            Assert.True(second == Turn.GetSelectedUnit());

            // A right click on the selected germ's own tile clears the selection and disables the
            // action buttons.
            Do("rclick " + At(second.tileLogic));
            Assert.Null(Turn.GetSelectedUnit());
            Assert.False(Part<Transform>(second, "Selection").gameObject.activeSelf);
            Assert.False(Shown<Button>("Move").interactable);
            Assert.Equal(Color.gray, Shown<Image>("Slot 0").color);
        }

        [Fact]
        public void MoveModeColoursTheRangeAndTheGermsInItUntilItIsLeft()
        {
            StartGame();
            // Space ends red's turn, and the wait lets the change finish so blue's germ on 1,5 can
            // be selected.
            Do("key Space", "wait 2");
            Click(GermAt(1, 5).tileLogic);
            Do("button Move", "wait 0.1");
            Assert.Equal(Own, TileColour(1, 5));
            Assert.Equal(Own, TileColour(1, 6));
            Assert.Equal(Enemy, TileColour(0, 7));
            // 4,5 is three steps along the row from 1,5, within 3 AP, so it is reachable; 5,5 is
            // four steps away and stays white.
            Assert.Equal(Reachable, TileColour(4, 5));
            Assert.Equal(Color.white, TileColour(5, 5));
            // Pressing B leaves move mode, and every tile goes back to white.
            Do("key B", "wait 0.1");
            Assert.All(TileLogic.tileLogicsByID.Values, t => Assert.Equal(Color.white, TileColour(t.x, t.y)));
        }

        [Fact]
        public void AClickInMoveModeWalksTheGermTileByTileWithinItsAP()
        {
            StartGame();
            UnitLogic germ = GermAt(5, 0);
            Click(germ.tileLogic);
            Do("key M");
            // 5,5 is five rows up from 5,0, and a step changes the row by at most one, so it needs
            // at least five steps against 3 AP; the germ stays on 5,0.
            Click(Tile(5, 5));
            Assert.True(germ == Tile(5, 0).tileOccupier);

            Do("key M");
            // 5,2 is two rows up, so the path is two steps: the line has three points (the start
            // and both tiles), and a Target marker shows the goal while the walk runs.
            Click(Tile(5, 2));
            GameObject shown = UnitVisual.unitGameObjectsByID[germ.uniqueID];
            Assert.True(shown.GetComponent<LineRenderer>().enabled);
            Assert.Equal(3, shown.GetComponent<LineRenderer>().positionCount);
            Assert.NotNull(GameObject.Find("Target(Clone)"));
            Do("wait 2");
            Assert.True(germ == Tile(5, 2).tileOccupier);
            Assert.Null(Tile(5, 0).tileOccupier);
            // Two steps leave 3 - 2 = 1 AP, shown on the germ's label.
            Assert.Equal(1, germ.remainingActionPoints);
            Assert.Equal("1", Part<TextMeshProUGUI>(germ, "AP").text);
            Assert.Equal(Place(Tile(5, 2)).x, shown.transform.position.x, 3);
            Assert.Null(GameObject.Find("Target(Clone)"));
        }

        [Fact]
        public void AWalkGoesRoundOccupiedAndDeadTilesAndNeverPastItsAP()
        {
            StartGame();
            // With 5,1 dead the germ still reaches 5,2 for two AP, so another two-step route is
            // taken.
            Tile(5, 1).SetDead();
            Walk(GermAt(5, 0), Tile(5, 2));
            Assert.Equal(1, GermAt(5, 2).remainingActionPoints);

            // With 9,2 and 8,1 dead, the germ on 9,1 keeps all 3 AP, so no walk to 8,2 took place.
            Tile(9, 2).SetDead();
            Tile(8, 1).SetDead();
            Walk(GermAt(9, 1), Tile(8, 2));
            Assert.Equal(3, GermAt(9, 1).remainingActionPoints);

            // On blue's turn the germ on 1,5 reaches 1,7 past its own germ on 1,6 for two AP,
            // leaving 1.
            Do("key Space", "wait 2");
            Walk(GermAt(1, 5), Tile(1, 7));
            Assert.Equal(1, GermAt(1, 7).remainingActionPoints);
        }

        [Fact]
        public void SteppingOntoAnItemEquipsItInThePortFacingTheStep()
        {
            StartGame();
            UnitLogic germ = GermAt(5, 0);
            ItemLogic item = Tile(6, 2).itemLogic;
            Walk(germ, Tile(6, 2));
            // The item goes into the port facing the direction of the step onto its tile, here
            // UpperRight, and into no other port.
            PortLogic port = germ.DirectionToPortLogic(Direction.UpperRight);
            Assert.Equal("Flagellum", port.weaponLogic.weaponSOAsset.name);
            Assert.Null(Tile(6, 2).itemLogic);
            Assert.False(ItemVisual.itemGameObjectsByID.ContainsKey(item.uniqueID));
            GameObject portShown = PortVisual.portGameObjectsByID[port.uniqueID];
            // The weapon's object is parented to the port's object, and the port's own sprite is
            // hidden while a weapon fills it.
            Assert.True(portShown.transform == WeaponVisual.weaponGameObjectsByID[port.weaponLogic.uniqueID].transform.parent);
            Assert.False(portShown.GetComponent<SpriteRenderer>().enabled);
            Assert.All(germ.portLogics.Where(p => p != port), p => Assert.Null(p.weaponLogic));
        }

        [Fact]
        public void KeysButtonsAndArrowsTurnThePortsOneStepInLogicAndOnScreen()
        {
            StartGame();
            UnitLogic germ = GermAt(5, 0);
            PortLogic port = germ.portLogics[0];
            Click(germ.tileLogic);
            // The six inputs come in pairs: the first of each pair turns the port one step
            // clockwise, from UpperRight to Right, and the second turns it back.
            string[] turns = { "key D", "key A", "button Clockwise", "button Counter-clockwise", "click 24 3", "click 21 3" };
            for (int i = 0; i < turns.Length; i++)
            {
                Do(turns[i], "wait 0.6");
                Direction expected = i % 2 == 0 ? Direction.Right : Direction.UpperRight;
                Assert.Equal(expected, port.assignedDirection);
                // The port moves within portLogics to the index of its new direction, keeping
                // index equal to direction.
                Assert.True(port == germ.portLogics[(int)expected]);
                double angle = (60 - 60 * (int)expected) * Math.PI / 180;
                // The port sits 0.5 from the tile centre at its direction's angle; for Right that
                // is (0.5, 0).
                Vector3 offset = PortVisual.portGameObjectsByID[port.uniqueID].transform.position - Place(germ.tileLogic);
                Assert.Equal(0.5 * Math.Cos(angle), offset.x, 3);
                Assert.Equal(0.5 * Math.Sin(angle), offset.y, 3);
            }
        }

        [Fact]
        public void TheWheelZoomsAndTheArrowKeysPanWithinTheirBounds()
        {
            StartGame();
            Camera camera = Camera.main;
            // Twelve scrolls in stop between 8/3 - 1 and 8/3, about a third of the starting size
            // of 8, and thirty out stop between 24 and 25, about three times it.
            for (int i = 0; i < 12; i++) Do("scroll 1");
            Assert.InRange(camera.orthographicSize, 8f / 3 - 1, 8f / 3);
            for (int i = 0; i < 30; i++) Do("scroll -1");
            Assert.InRange(camera.orthographicSize, 24f, 25f);
            // The narrow ranges after holding each arrow only hold if panning stops at its bounds,
            // near 12.2 and 22.1 at the top right and just under 0 at the bottom left.
            Do("hold UpArrow 3", "hold RightArrow 3");
            Assert.InRange(camera.transform.position.y, 12f, 12.4f);
            Assert.InRange(camera.transform.position.x, 21.9f, 22.3f);
            Do("hold DownArrow 3", "hold LeftArrow 4");
            Assert.InRange(camera.transform.position.y, -0.4f, 0f);
            Assert.InRange(camera.transform.position.x, -0.4f, 0f);
        }

        [Fact]
        public void HoveringASlotDescribesItsWeaponAndHoveringATileShowsItsTooltip()
        {
            StartGame();
            Walk(GermAt(5, 0), Tile(6, 2));
            Assert.Equal("Flagellum", Shown<Image>("Slot 0 Weapon").sprite.name);
            // Entering the slot fills the weapon panel from the flagellum's settings; exiting
            // clears the name and shows the prompt again.
            Do("enter Slot 0");
            Assert.Equal("Flagellum", Shown<TextMeshProUGUI>("Weapon Name").text);
            Assert.Equal("Movement", Shown<TextMeshProUGUI>("Weapon Type").text);
            Assert.Equal(GlobalSettings.instance.FlagellumWeapon.description, Shown<TextMeshProUGUI>("Weapon Text").text);
            Assert.Equal("0", Shown<TextMeshProUGUI>("Weapon Damage").text);
            Assert.Equal("0/0", Shown<TextMeshProUGUI>("Weapon Health").text);
            Do("exit Slot 0");
            Assert.Equal("", Shown<TextMeshProUGUI>("Weapon Name").text);
            Assert.Equal("Select a unit to inspect its weapons", Shown<TextMeshProUGUI>("Weapon Text").text);

            // Pointing at the tile with the germ lists its weapons; pointing at 4,3, which holds
            // an item, names the item.
            Do("point " + At(Tile(6, 2)));
            Assert.Equal("Red's germ. It has: \nA Flagellum\n", Shown<Text>("Tooltip Text").text);
            Do("point " + At(Tile(4, 3)));
            Assert.Equal("The tile has a Flagellum", Shown<Text>("Tooltip Text").text);
        }

        /// <summary>
        /// Casts the tile's occupier: null when the tile is empty, and an InvalidCastException if
        /// it holds something other than a germ.
        /// </summary>
        private static UnitLogic GermAt(int x, int y) => (UnitLogic)Tile(x, y).tileOccupier;

        /// <summary>
        /// Distance in tiles to the nearest edge of the 10 by 8 board: 5,0 gives 0, and 4,3 gives
        /// min(4, 3, 5, 4) = 3.
        /// </summary>
        private static int Ring(TileLogic tile) => new[] { tile.x, tile.y, 9 - tile.x, 7 - tile.y }.Min();

        private static Vector3 Place(TileLogic tile) => TileVisual.tileGameObjectsByID[tile.uniqueID].transform.position;

        private static Color TileColour(int x, int y) => TileVisual.tileGameObjectsByID[Tile(x, y).uniqueID].GetComponent<SpriteRenderer>().color;

        private static T Part<T>(UnitLogic germ, string name) => Part<T>(UnitVisual.unitGameObjectsByID[germ.uniqueID], name);

        /// <summary>
        /// Searches only the direct children of the germ's object and returns the component of the
        /// first child with that name, or default (null for classes) when no child matches.
        /// </summary>
        private static T Part<T>(GameObject germ, string name)
        {
            for (int i = 0; i < germ.transform.childCount; i++)
            {
                if (germ.transform.GetChild(i).name == name) return germ.transform.GetChild(i).GetComponent<T>();
            }
            return default;
        }

        private static void Walk(UnitLogic germ, TileLogic to)
        {
            // Selects the germ, enters move mode with M and clicks the goal, then waits 3 so the
            // walk and any pickup finish before the caller asserts.
            Click(germ.tileLogic);
            Do("key M");
            Click(to);
            Do("wait 3");
        }
    }
}
