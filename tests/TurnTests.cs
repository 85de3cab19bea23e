/*
 * Plays whole games through Play's command helpers and checks turn passing, the shrinking rings,
 * the AI's turn and game over, by reading both game state and the text on screen. The helpers at
 * the top read the table, the message manager and the End Turn label. Ring measures a tile's
 * distance to the nearest edge of a 10 by 8 board, and Looks turns each ring's death and paint
 * into one letter. Shelter and PassedTo set up and check turns. Each test boots with a seed, and
 * which side begins and where germs stand depend on that seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Logic;
using TMPro;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Turns, the shrinking world, the AI's turn and the end of the game, played as a player would.</summary>
    public class TurnTests : Play
    {
        private static TableLogic Table => GlobalSettings.instance.tableLogic;

        private static MessageManager Messages => MessageManager.Instance;

        /// <summary>
        /// GameObject.Find returns null when no object has this name, so the label must be in the
        /// scene or this throws.
        /// </summary>
        private static string EndTurnText => Shown<TextMeshProUGUI>("End Turn Text").text;

        /// <summary>
        /// Single throws unless exactly one side has that asset name.
        /// </summary>
        private static PlayerLogic Side(string name) => PlayerLogic.playerLogicsByID.Values.Single(p => p.playerSOAsset.name == name);

        private static string Name(PlayerLogic side) => side.playerSOAsset.name;

        /// <summary>Where germs stand, as text: xunit cannot print the game's objects, which refer to each other.</summary>
        private static string[] Places(IEnumerable<UnitLogic> germs) => germs.Select(u => u.tileLogic.GetLocation()).ToArray();

        /// <summary>The tiles of a ring, counted independently of the game: ring 0 is the edge, ring 1 one tile in.</summary>
        private static TileLogic[] Ring(int ring) => Table.tileLogics.Cast<TileLogic>()
            .Where(t => Math.Min(Math.Min(t.x, 9 - t.x), Math.Min(t.y, 7 - t.y)) == ring).ToArray();

        /// <summary>
        /// Looks up the tile's visual by its uniqueID; its colour is what marks a warned (yellow)
        /// or dead (red) tile.
        /// </summary>
        private static Color Paint(TileLogic tile) => TileVisual.tileGameObjectsByID[tile.uniqueID].GetComponent<SpriteRenderer>().color;

        /// <summary>A ring as seen: X dead, Y warned (yellow), - untouched, ? mixed.</summary>
        private static char Looks(int ring) =>
            Ring(ring).All(t => t.IsDead() && Paint(t) == Color.red) ? 'X'
            : Ring(ring).All(t => Paint(t) == Color.yellow) ? 'Y'
            : Ring(ring).Any(t => t.IsDead() || Paint(t) == Color.yellow) ? '?' : '-';

        /// <summary>Walks the germ standing on a tile to a refuge with the game's own move, and destroys its side's other germs.</summary>
        private static void Shelter(TileLogic from, TileLogic refuge)
        {
            // The cast throws if the tile holds anything other than a germ.
            UnitLogic germ = (UnitLogic)from.tileOccupier;
            Table.MoveUnitLogicToTileLogic(germ, refuge, false);
            // Confirms the move really landed, so a later ring can't be blamed for a move that
            // failed.
            Assert.Equal(refuge.GetLocation(), germ.tileLogic.GetLocation());
            // Germs returns an array, so destroying germs inside the loop doesn't change what is
            // being iterated.
            foreach (UnitLogic other in Germs(germ.playerLogic).Where(u => u != germ)) Table.DestroyUnitLogic(other, true);
        }

        /// <summary>Ends the turn by that command: the side's message and label show, and its turn starts.</summary>
        private static void PassedTo(PlayerLogic side, string command)
        {
            Do(command);
            Assert.Equal(Name(side), Name(Turn));
            // Checked before any wait, while the turn's message is still shown.
            Assert.Equal(Name(side) + "'s Turn", Messages.messageText.text);
            Assert.Equal("PLAYER: " + Name(side), Messages.playerMessageText.text);
            // Lets the message clear so that the next input reaches the game.
            Do("wait 2");
        }

        [Fact]
        public void EndTurn_SpaceAndButtonPassTheTurnToTheOtherSide()
        {
            StartGame();
            // Which side begins depends on the seed; with seed 1 the test takes whoever is to
            // move.
            PlayerLogic first = Turn, second = first.otherPlayer;
            UnitLogic gunner = Germs(first)[0];
            Table.CreateProjectileLogic(GlobalSettings.instance.sporeCannonWeapon.projectileSOAsset, gunner, Direction.Left);
            ProjectileLogic spore = ProjectileLogic.ProjectileLogicsByID.Values.Single();
            // Records the shot's tile and the tile one step to its left, to tell later whether it
            // has advanced.
            string fired = spore.tileLogic.GetLocation(), next = spore.tileLogic.GetTileLogicFromDirection(Direction.Left).GetLocation();
            // Spent points at zero show the refill at this side's next turn, which sets them to 3.
            gunner.remainingActionPoints = 0;
            Do("wait 1"); // the shot's first step plays before the next turn's message
            // The turn number only goes up when play comes back to the first side: T1 stays
            // through the second side's turn, then T2.
            Assert.Equal("(T1) End Turn", EndTurnText);

            PassedTo(second, "key Space");
            Assert.Equal("(T1) End Turn", EndTurnText);
            Assert.Equal(0, gunner.remainingActionPoints);
            // The shot doesn't move during the other side's turn; it steps left only when its
            // owner's turn returns.
            Assert.Equal(fired, spore.tileLogic.GetLocation());

            PassedTo(first, "button End Turn");
            Assert.Equal("(T2) End Turn", EndTurnText);
            Assert.Equal(3, gunner.remainingActionPoints);
            Assert.Equal(next, spore.tileLogic.GetLocation());
        }

        [Fact]
        public void ShrinkingWorld_WarnsTheEdgeThenKillsItAndAllOnIt()
        {
            StartGame("Vs Player", 2);
            PlayerLogic blue = Turn, red = blue.otherPlayer;
            // Tile (8,7) lies on ring 0 (y is 7), so the shot starts on the edge and dies with it.
            Table.CreateProjectileLogic(GlobalSettings.instance.sporeCannonWeapon.projectileSOAsset, (UnitLogic)Tile(8, 7).tileOccupier, Direction.Left);
            // (3,0) is also an edge tile; its item and the item's visual must both go when ring 0
            // dies.
            Table.CreateItemLogic(Tile(3, 0), GlobalSettings.instance.spikeWeapon);
            int item = Tile(3, 0).itemLogic.uniqueID;

            // Two passes make one round; at turn 2 the edge is only warned, and the shot survives.
            Do("key Space", "wait 2", "key Space", "wait 2"); // turn 2
            Assert.Equal('Y', Looks(0));
            Assert.Single(ProjectileLogic.ProjectileLogicsByID);

            Do("key Space", "wait 2", "key Space", "wait 2"); // turn 3
            Assert.Equal('X', Looks(0));
            // With seed 2 every red germ stands on the edge, so killing ring 0 wipes Red out.
            Assert.Empty(Germs(red));
            Assert.Empty(ProjectileLogic.ProjectileLogicsByID);
            Assert.Null(Tile(3, 0).itemLogic);
            Assert.False(ItemVisual.itemGameObjectsByID.ContainsKey(item));

            // (1,2) is in ring 1, because min(1,8) is 1. The walker tries to step onto the dead
            // tile (0,2) and must stay where it is.
            UnitLogic walker = (UnitLogic)Tile(1, 2).tileOccupier;
            Click(Tile(1, 2));
            Do("key M");
            Click(Tile(0, 2));
            Do("wait 3");
            Assert.Equal("1,2", walker.tileLogic.GetLocation());
        }

        [Fact]
        public void ShrinkingWorld_WarnsAndKillsEachRingOnItsTurn()
        {
            StartGame();
            // Each side keeps one germ in the middle ring, which never shrinks, so no side is wiped out.
            Shelter(Tile(5, 0), Tile(5, 3));
            // Both refuges are in ring 3. For (3,4), min(3,6)=3 and min(4,3)=3, so the ring is 3;
            // for (5,3), min(5,4)=4 and min(3,4)=3, so it is 3 as well.
            Shelter(Tile(3, 6), Tile(3, 4));
            // One entry per pass. For example, "(T3) XY--" means ring 0 is dead and ring 1 is
            // warned at turn 3. Ring 3 stays "-" throughout.
            string[] expected =
            {
                "(T1) ----", "(T2) Y---", "(T2) Y---", "(T3) XY--", "(T3) XY--", "(T4) XY--", "(T4) XY--", "(T5) XXY-",
                "(T5) XXY-", "(T6) XXY-", "(T6) XXY-", "(T7) XXX-", "(T7) XXX-", "(T8) XXX-", "(T8) XXX-",
            };
            List<string> seen = new List<string>();
            foreach (string _ in expected)
            {
                Do("key Space", "wait 2");
                // Split keeps only the "(Tn)" part of a label such as "(T3) End Turn".
                seen.Add(EndTurnText.Split(' ')[0] + " " + Looks(0) + Looks(1) + Looks(2) + Looks(3));
            }
            Assert.Equal(expected, seen);
        }

        [Fact]
        public void AI_MovesOneGermAndEndsItsTurnItself()
        {
            StartGame("Vs AI", 2); // Blue, the human, begins
            PlayerLogic human = Turn, ai = human.otherPlayer;
            // The array keeps a fixed order, so the places in before line up by index with the
            // germs afterwards.
            UnitLogic[] germs = Germs(ai);
            string[] before = Places(germs);

            Do("button End Turn", "wait 1");
            Assert.Equal(Name(ai), Name(Turn));
            Assert.Equal("(T1) OTHER PLAYER'S TURN", EndTurnText);
            // IndexOf gives -1 if the AI's selected germ isn't one of its own, which the range
            // check then rejects.
            int chosen = Array.IndexOf(germs, ai.GetSelectedUnit());
            Assert.InRange(chosen, 0, germs.Length - 1);
            // Moving costs at least one of the three points.
            Assert.InRange(germs[chosen].remainingActionPoints, 0, 2);
            Assert.NotEqual(before[chosen], germs[chosen].tileLogic.GetLocation());
            // Every germ other than the chosen one has kept its place.
            Assert.Equal(before.Where((at, i) => i != chosen), Places(germs.Where((u, i) => i != chosen)));
            // The port is taken before the human tries to turn it, so its direction can be
            // compared afterwards.
            PortLogic port = germs[chosen].DirectionToPortLogic(Direction.UpperRight);
            // Each of these human inputs comes during the AI's turn and must be ignored.
            Do("button End Turn", "key Space", "key D", "wait 3", "button Clockwise", "click 24 3", "wait 1");
            Assert.Equal(Name(ai), Name(Turn)); // the human may neither end nor turn the AI's germ
            Assert.Equal(Direction.UpperRight, port.assignedDirection);

            // The AI ends its own turn, and turn 2 begins with the human to move.
            Do("wait 5");
            Assert.Equal(Name(human), Name(Turn));
            Assert.Equal("(T2) End Turn", EndTurnText);
            Assert.Equal("PLAYER: " + Name(human), Messages.playerMessageText.text);
            Do("button End Turn");
            Assert.Equal(Name(ai), Name(Turn));
        }

        [Fact]
        public void AI_LosingItsLastGermsToTheRingsLetsBlueWinAndKeepPlaying()
        {
            // With seed 1, Red, the AI, begins; the first wait lets its turn finish.
            StartGame("Vs AI"); // Red, the AI, begins
            Do("wait 6");
            Click(Tile(3, 6)); // Blue's germ walks to the centre, which no ring kills
            Do("key M");
            Click(Tile(3, 4));
            Do("wait 3");
            for (int turn = 1; turn <= 5; turn++)
            {
                Do("button End Turn", "wait 9"); // a germ of the AI's, selected for its turn, dies in that turn's ring
            }
            Assert.Empty(Germs(Side("Red")));
            Assert.Equal("Blue Wins!", Messages.permMessageText.text);
            // Checks that losing its last germs during its own turn prints no error.
            Assert.DoesNotContain("Error:", Printed);

            // Play carries on after the win, with Blue to move.
            Do("button End Turn", "wait 1");
            Assert.Equal("Blue", Name(Turn));
        }

        [Fact]
        public void AI_GermsTheRingsKillBeforeTheirQueuedCommandsRunLeaveAWinThenATie()
        {
            StartGame("Vs AI", 3);
            // Stops as soon as the tie shows, with at most 12 rounds.
            for (int turn = 1; turn <= 12 && Messages.permMessageText.text != "Tie Game!"; turn++)
            {
                Do("button End Turn", "wait 9");
            }
            // A win for Red was printed earlier, even though the tie replaced it on screen.
            Assert.Contains("Red Wins!", Printed);
            Assert.Equal("Tie Game!", Messages.permMessageText.text);
            Assert.DoesNotContain("Error:", Printed);
        }

        [Fact]
        public void AI_ChoosesAnyOfItsGermsAndMovesOnlyToAFreeTileInReach()
        {
            HashSet<int> chosen = new HashSet<int>();
            int moved = 0, stayed = 0;
            // Five games, with seeds 4, 6, 8, 10 and 12.
            for (int seed = 4; seed <= 12; seed += 2) // Blue, the human, begins with these seeds
            {
                // The constructor clears only once, so each new game here clears the last one
                // first.
                Fresh();
                StartGame("Vs AI", seed);
                PlayerLogic ai = Turn.otherPlayer;
                // Holds the germs of both sides, so a moved germ can be checked against every
                // starting tile.
                UnitLogic[] germs = UnitLogic.unitLogicsByID.Values.ToArray();
                string[] before = Places(germs);
                Do("button End Turn", "wait 1");
                UnitLogic germ = ai.GetSelectedUnit();
                // Stores the germ's index among the AI's germs; across the seeds, each of its
                // three germs must be chosen at least once.
                chosen.Add(Array.IndexOf(Germs(ai), germ));
                int index = Array.IndexOf(germs, germ);
                Assert.Equal(before.Where((at, i) => i != index), Places(germs.Where(u => u != germ)));
                // A germ that stayed has spent nothing; one that moved stands on a tile no germ
                // started on, and has spent points.
                if (germ.tileLogic.GetLocation() == before[index])
                {
                    stayed++;
                    Assert.Equal(3, germ.remainingActionPoints);
                }
                else
                {
                    moved++;
                    Assert.DoesNotContain(germ.tileLogic.GetLocation(), before);
                    Assert.InRange(germ.remainingActionPoints, 0, 2);
                }
            }
            Assert.Equal(new[] { 0, 1, 2 }, chosen.OrderBy(i => i));
            // The message reports both counts if the AI never moved or always moved.
            Assert.True(moved > 0 && stayed > 0, moved + " moved, " + stayed + " stayed");
        }

        [Fact]
        public void GameOver_TheOtherSideWinsWhenASideHasNoGermsLeft()
        {
            StartGame();
            foreach (UnitLogic germ in Germs(Side("Blue"))) Table.DestroyUnitLogic(germ, true);
            // The wait gives the game time to notice that Blue has no germs left.
            Do("wait 2");
            Assert.True(Messages.permMessageCanvas.activeSelf);
            Assert.Equal("Red Wins!", Messages.permMessageText.text);
        }

        [Fact]
        public void GameOver_OnlyTheLastGermEndsASideAndBothEndingTogetherIsATie()
        {
            StartGame();
            UnitLogic[] last = { Germs(Side("Red"))[0], Germs(Side("Blue"))[0] };
            // ToArray copies the list before any germ is destroyed, so the loop never walks the
            // live dictionary.
            foreach (UnitLogic germ in UnitLogic.unitLogicsByID.Values.Except(last).ToArray()) Table.DestroyUnitLogic(germ, true);
            Do("wait 2");
            // One germ left on each side isn't yet the end of the game.
            Assert.False(Messages.permMessageCanvas.activeSelf);

            // Both last germs go before any wait, so both sides end together.
            foreach (UnitLogic germ in last) Table.DestroyUnitLogic(germ, true);
            Do("wait 2");
            Assert.True(Messages.permMessageCanvas.activeSelf);
            Assert.Equal("Tie Game!", Messages.permMessageText.text);
        }
    }
}
