/*
 * Drives the main menu from Boot and checks scene changes, popups and the objects that outlive
 * scene loads. Popups and screens are looked up with GameObject.Find after button steps, and the
 * active scene is read through SceneManager. The menu music and game choice are reached through
 * their static instances, which must stay the same objects across a reload. The last test leaves a
 * game for the menu and starts a second one, checking that the static registries were emptied and
 * rebuilt.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class MenuTests : Play
    {
        [Fact]
        public void TheStartShowsTheMenuWhoseMusicAndChoiceLiveOnAloneAndTheMusicStopsInTheGame()
        {
            Boot();
            Do("wait 0.1");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            AudioMenu music = AudioMenu.instance;
            GameChoice choice = GameChoice.instance;
            Assert.True(music.GetComponent<AudioSource>().enabled);

            // After Credits and Back the scene is MainMenu again, and the music and choice
            // instances are the same objects, so they outlived the scene change.
            Do("button Credits", "button Back", "wait 0.1");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Assert.True(music == AudioMenu.instance);
            Assert.True(choice == GameChoice.instance);
            Assert.True(Shown<MainMenu>("Canvas").AudioMenu == null);

            // Choosing Vs Player loads the game scene, where the kept menu music is turned off.
            Do("button Play", "button Vs Player", "wait 0.1");
            Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
            Assert.False(music.GetComponent<AudioSource>().enabled);
        }

        [Fact]
        public void PlayOpensTheModePopupAndBackClosesIt()
        {
            Boot();
            Do("button Play");
            Assert.NotNull(GameObject.Find("Vs AI"));
            Do("button Back");
            Assert.Null(GameObject.Find("Play Popup"));
        }

        [Fact]
        public void TheOptionsSliderSetsTheVolumeOfTheSoundsAndBackClosesIt()
        {
            Boot();
            // The slider sets both the effects and the UI audio source to 0.2.
            Do("button Options", "slider Volume 0.2", "wait 0.1");
            Assert.Equal(0.2f, Audio.instance.effectsSource.volume);
            Assert.Equal(0.2f, Audio.instance.uiSource.volume);
            Do("button Back");
            Assert.Null(GameObject.Find("Options Popup"));
        }

        [Fact]
        public void InstructionsSwitchScreenAndItemPanelAndGoBack()
        {
            Boot();
            Do("button Instructions", "wait 0.1", "button Next Screen");
            Assert.NotNull(GameObject.Find("Screen 2"));
            Do("button Previous Screen", "button Items");
            Assert.Null(GameObject.Find("Screen 2"));
            Assert.NotNull(GameObject.Find("Item Panel"));
            Do("button Close Items");
            Assert.Null(GameObject.Find("Item Panel"));
            Do("button Main Menu");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void CreditsShowTheirTextAndGoBack()
        {
            Boot();
            Do("button Credits");
            // Only the "[name] " prefix that the UI stub prints for a set text is checked, not the
            // credits' words.
            Assert.Contains("[Credits Text] ", Printed);
            Do("button Back");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void QuitEndsTheRun()
        {
            Boot();
            Do("button Quit");
            Assert.True(Engine.quitRequested);
        }

        [Theory]
        [InlineData("Vs AI", typeof(AITurnMaker))]
        [InlineData("Vs Player", typeof(PlayerTurnMaker))]
        public void TheModeMakesTheRedSideAIOrHuman(string mode, System.Type redTurnMaker)
        {
            // Red's turn maker follows the mode (an AITurnMaker for Vs AI), while blue always gets
            // a PlayerTurnMaker.
            StartGame(mode);
            PlayerLogic[] players = PlayerLogic.playerLogicsByID.Values.ToArray();
            Assert.IsType(redTurnMaker, players.Single(p => p.playerSOAsset.name == "Red").turnMaker);
            Assert.IsType<PlayerTurnMaker>(players.Single(p => p.playerSOAsset.name == "Blue").turnMaker);
        }

        [Fact]
        public void EscapeLeadsBackToTheMenuAndASecondGameStartsCleanly()
        {
            StartGame();
            // A spore in play before leaving lets the second game show that no such state carries
            // over.
            FireASpore();
            Do("key Escape");
            Assert.NotNull(GameObject.Find("Back to main menu"));
            Do("button Back to main menu", "wait 0.1");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Assert.Empty(UnitLogic.unitLogicsByID);

            Do("button Play", "button Vs Player", "wait 2");
            // The second game rebuilds 80 tiles and 6 germs, three a side, and one shot leaves
            // exactly one projectile with the side to play.
            Assert.Equal(80, TileLogic.tileLogicsByID.Count);
            Assert.Equal(6, UnitLogic.unitLogicsByID.Count);
            FireASpore();
            Assert.Single(Turn.projectileLogics);
        }

        /// <summary>Walks a germ of the side to play onto a spore lobber put beside it, and shoots.</summary>
        private static void FireASpore()
        {
            (UnitLogic germ, Direction way) = Germs(Turn).SelectMany(g => g.portLogics.Select(p => (g, p.assignedDirection)))
                .First(pair => Clear(pair.Item1.tileLogic, pair.Item2));
            // The first germ and port direction with three clear tiles ahead is used: the lobber
            // goes on the first tile, the walk fits it in the port facing that way, and its spore
            // lands on the second.
            TileLogic free = germ.tileLogic.GetTileLogicFromDirection(way);
            GlobalSettings.instance.tableLogic.CreateItemLogic(free, GlobalSettings.instance.sporeLobberWeapon);
            Click(germ.tileLogic);
            Do("key M");
            Click(free);
            Do("wait 2", "key S", "wait 2");
        }

        /// <summary>Whether the three tiles ahead are free of germs and items.</summary>
        private static bool Clear(TileLogic tile, Direction direction)
        {
            // Checks three tiles out from the start along the direction; the board edge, a germ or
            // an item on any of them gives false.
            for (int i = 0; i < 3; i++)
            {
                tile = tile.GetTileLogicFromDirection(direction);
                if (tile == null || tile.IsOccupied() || tile.itemLogic != null) return false;
            }
            return true;
        }
    }
}
