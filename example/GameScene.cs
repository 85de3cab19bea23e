// The example's game scene, SampleScene: its settings, managers, camera, screen texts and
// buttons, the prefabs (children of an inactive holder, so they never run themselves) and the
// assets: two sides, one germ and six weapons.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the game scene registered as "SampleScene": prefabs first, then GlobalSettings
        /// filled with those prefabs and with the weapon, projectile, player and unit assets, then
        /// the managers, camera and world objects, and last the canvas. The order of blocks matters
        /// because later steps read earlier results: the panel buttons call methods on unitPanel
        /// and userInput, and every weapon slot points at the one description panel.
        /// </summary>
        private static void GameScene()
        {
            // Every prefab below is parented to this inactive holder. Physics2D.Raycast skips
            // objects that are not active in the hierarchy, so the tile prefab's collider here is
            // never the one a click picks.
            GameObject prefabs = Make("Prefabs", null, false);
            // One projectile prefab, tagged "Projectile", serves both projectile assets, which
            // differ only in speed, damage and sprite name.
            GameObject projectile = Make("Projectile", prefabs);
            projectile.tag = "Projectile";
            projectile.AddComponent<SpriteRenderer>();
            projectile.AddComponent<ProjectileVisual>();
            // Speed 2 against 1 matches the weapon texts below: two tiles a turn for the lobber,
            // one for the cannon. Damage 25 and 50 compare with a germ's 100 health points, set
            // further down.
            ProjectileSOAsset spore = new ProjectileSOAsset { name = "Spore", speed = 2, damage = 25, projectilePrefab = projectile, projectileSprite = Blank("Spore") };
            ProjectileSOAsset cannonball = new ProjectileSOAsset { name = "Cannon Spore", speed = 1, damage = 50, projectilePrefab = projectile, projectileSprite = Blank("Cannon Spore") };

            GameObject weapon = Make("Weapon", prefabs);
            // All six weapon assets share this one weapon prefab. Its visual gets its renderer
            // through a public field, unlike the port prefab below, which needs Wire.
            weapon.AddComponent<WeaponVisual>().spriteRenderer = weapon.AddComponent<SpriteRenderer>();
            GameObject item = Make("Item", prefabs);
            // Like the weapon prefab, this item prefab is shared by every weapon asset, and only
            // the sprite each asset carries tells them apart.
            item.tag = "Item";
            item.AddComponent<ItemVisual>().spriteRenderer = item.AddComponent<SpriteRenderer>();

            GlobalSettings settings = Make("GlobalSettings").AddComponent<GlobalSettings>();
            // Weapon leaves damage, health and buffNum at 0 and leaves the script name and
            // projectile null, so each weapon sets only what it uses. The Spike's damage of 100
            // equals a germ's 100 health points, while a spore does 25 and a cannon spore 50.
            settings.spikeWeapon = Weapon("Spike", WeaponType.Melee, "Pops the germ it is driven into.", weapon, item);
            settings.spikeWeapon.damage = 100;
            settings.sporeLobberWeapon = Weapon("Spore Lobber", WeaponType.Projectile, "Lobs a light spore two tiles a turn.", weapon, item);
            // Both projectile weapons name the same effect script, so only their projectile asset
            // tells them apart.
            settings.sporeLobberWeapon.weaponScriptName = "SporeLobberEffect";
            settings.sporeLobberWeapon.projectileSOAsset = spore;
            settings.sporeCannonWeapon = Weapon("Spore Cannon", WeaponType.Projectile, "Fires a heavy spore one tile a turn.", weapon, item);
            settings.sporeCannonWeapon.weaponScriptName = "SporeLobberEffect";
            settings.sporeCannonWeapon.projectileSOAsset = cannonball;
            // Only the shield is given health; the other five weapons keep 0.
            settings.ShieldWeapon = Weapon("Shield", WeaponType.Defensive, "Takes the hits that come from its side.", weapon, item);
            settings.ShieldWeapon.health = 100;
            settings.rocketWeapon = Weapon("Rocket", WeaponType.Movement, "Pushes its germ away at the end of each turn.", weapon, item);
            settings.rocketWeapon.weaponScriptName = "RocketEffect";
            settings.FlagellumWeapon = Weapon("Flagellum", WeaponType.Movement, "Gives its germ one more AP each turn.", weapon, item);
            settings.FlagellumWeapon.weaponScriptName = "FlagellumEffect";
            settings.FlagellumWeapon.buffNum = 1;
            // The chained assignments give all six probability fields the same value, 1f.
            settings.spikeWeaponProbability = settings.sporeLobberWeaponProbability = settings.sporeCannoProbability = 1f;
            settings.shieldWeaponProbability = settings.rocketWeaponProbability = settings.flagellumWeaponProbability = 1f;

            settings.ZoomSpeed = 1f;
            settings.PanSpeed = 10f;
            settings.CameraPanBoundary = 10f;
            settings.tableWidth = 10;
            settings.tableHeight = 8;
            settings.numGermsPerSide = 3;
            settings.numItemsPerGerm = 2;
            // Six ports per unit, the same count as the neighbour directions before Null in
            // Direction and as the weapon slots built for the unit panel below.
            settings.portsPerUnit = 6;
            settings.NumberOfTurnsBeforeShrinking = 3;
            settings.NumberOfTurnsBetweenShrinking = 2;
            // Red starts with the AI turn maker and Blue with the player one. Blue's colour, with
            // green at 0.4, is lighter than Color.blue.
            settings.playerSOAssets = new[]
            {
                new PlayerSOAsset { name = "Red", unitColor = Color.red, unitSprite = Blank("RedCell"), turnMaker = TurnMakerTypes.AI },
                new PlayerSOAsset { name = "Blue", unitColor = new Color(0f, 0.4f, 1f), unitSprite = Blank("BlueCell"), turnMaker = TurnMakerTypes.Player },
            };

            settings.tilePrefab = Make("Tile", prefabs);
            settings.tilePrefab.tag = "Tile";
            settings.tilePrefab.AddComponent<SpriteRenderer>().sprite = Blank("Hexagon");
            settings.tilePrefab.AddComponent<TileVisual>();
            // The radius of 0.85 sets how far from a tile's centre a click still finds it. Through
            // Physics2D.Raycast, a point 0.8 away hits and one 0.9 away misses, and where
            // neighbouring circles overlap, the tile with the nearer centre wins.
            settings.tilePrefab.AddComponent<CircleCollider2D>().radius = 0.85f;
            // The germ asset has 3 action points and 100 health points, and GermPrefab builds its
            // prefab under the same inactive holder.
            settings.unitSOAsset = new UnitSOAsset { name = "Germ", unitPrefab = GermPrefab(prefabs), actionPoints = 3, healthPoints = 100 };
            settings.portPrefab = Make("Port", prefabs);
            // PortVisual's renderer field is private, so Wire sets it by reflection. The name must
            // match the field exactly, or GetField returns null and SetValue throws a
            // NullReferenceException.
            Wire(settings.portPrefab.AddComponent<PortVisual>(), "spriteRenderer", settings.portPrefab.AddComponent<SpriteRenderer>());
            settings.targetClickVisual = Make("Target", prefabs);
            settings.targetClickVisual.AddComponent<SpriteRenderer>().color = new Color(0f, 0.9f, 0.1f);
            settings.targetClickVisual.AddComponent<TargetClickVisual>();
            // Particles builds all three particle prefabs alike, so they differ only in name.
            settings.deathParticlesGO = Particles("Death Particles", prefabs);
            settings.projectileParticlesGO = Particles("Projectile Particles", prefabs);
            settings.rocketParticlesGO = Particles("Rocket Particles", prefabs);

            TurnManager turnManager = Make("TurnManager").AddComponent<TurnManager>();
            UserInputManager userInput = Make("UserInputManager").AddComponent<UserInputManager>();
            // MakeCamera tags the camera MainCamera, which lets Camera.main find it, and with it
            // Program's click and point commands. CameraControl is handed this same camera.
            userInput.mainCamera = MakeCamera();
            userInput.mainCamera.gameObject.AddComponent<CameraControl>().camera = userInput.mainCamera;
            settings.tableVisual = Make("Table").AddComponent<TableVisual>();
            settings.coroutineHandler = Make("CoroutineHandler").AddComponent<CoroutineHandler>();
            // This Audio object is handed to the pause menu below as its effects audio.
            GameObject effects = MakeAudio();
            GameObject background = Make("Background");
            background.AddComponent<SpriteRenderer>().sprite = Blank("Background");
            background.AddComponent<ResizeSpriteBackground>();
            // The two arrows stand 3 units apart with colliders of radius 1, so their click areas
            // never overlap. Each carries its own rotate component.
            Arrow("Rotate Left Arrow", new Vector3(21f, 3f, 0f)).AddComponent<RotateLeft>();
            Arrow("Rotate Right Arrow", new Vector3(24f, 3f, 0f)).AddComponent<RotateRight>();

            GameObject canvas = MakeUI("Canvas");
            MessageManager messages = canvas.AddComponent<MessageManager>();
            messages.messageCanvas = MakeUI("Message", canvas);
            messages.messageText = MakeUI("Message Text", messages.messageCanvas).AddComponent<TextMeshProUGUI>();
            // Of the three message panels, only the permanent one starts inactive.
            messages.permMessageCanvas = MakeUI("Permanent Message", canvas, false);
            messages.permMessageText = MakeUI("Permanent Message Text", messages.permMessageCanvas).AddComponent<TextMeshProUGUI>();
            messages.playerMessageCanvas = MakeUI("Player Message", canvas);
            messages.playerMessageText = MakeUI("Player Text", messages.playerMessageCanvas).AddComponent<TextMeshProUGUI>();

            // The tooltip box uses the legacy Text component, while the other texts here use
            // TextMeshProUGUI.
            settings.toolTipBox = MakeUI("Tooltip Box", canvas).AddComponent<ToolTipBoxBehavior>();
            settings.toolTipBox.toolTipText = MakeUI("Tooltip Text", settings.toolTipBox.gameObject).AddComponent<Text>();

            UIVisual unitPanel = MakeUI("Unit Panel", canvas).AddComponent<UIVisual>();
            // The rotate and attack buttons call methods on the unit panel itself, while Move
            // calls the input manager. MoveButtonBehavior is then given both that manager and the
            // same Move button.
            unitPanel.clockwiseRotateButton = MakeButton("Clockwise", unitPanel.gameObject, unitPanel.RotateRight);
            unitPanel.counterClockwiseRotateButton = MakeButton("Counter-clockwise", unitPanel.gameObject, unitPanel.RotateLeft);
            unitPanel.attackButton = MakeButton("Attack", unitPanel.gameObject, unitPanel.Attack);
            unitPanel.moveButton = MakeButton("Move", unitPanel.gameObject, userInput.MoveButtonPressed);
            MoveButtonBehavior moveButton = unitPanel.moveButton.gameObject.AddComponent<MoveButtonBehavior>();
            moveButton.userInputManager = userInput;
            moveButton.button = unitPanel.moveButton;

            unitPanel.unitTooltipVisual = MakeUI("Unit Tooltip", unitPanel.gameObject).AddComponent<UnitTooltipVisual>();
            unitPanel.unitTooltipVisual.healthText = MakeUI("Unit HP", unitPanel.unitTooltipVisual.gameObject).AddComponent<TextMeshProUGUI>();
            unitPanel.unitTooltipVisual.actionPointText = MakeUI("Unit AP", unitPanel.unitTooltipVisual.gameObject).AddComponent<TextMeshProUGUI>();
            unitPanel.unitTooltipVisual.unitImage = MakeUI("Unit Image", unitPanel.unitTooltipVisual.gameObject).AddComponent<Image>();
            unitPanel.unitTooltipVisual.grayUnit = Blank("GrayCell");

            // The description panel is built once on the canvas, and every weapon slot below
            // points at this same instance.
            WeaponDescriptionVisual description = MakeUI("Weapon Description", canvas).AddComponent<WeaponDescriptionVisual>();
            description.nameText = MakeUI("Weapon Name", description.gameObject).AddComponent<TextMeshProUGUI>();
            description.weaponImage = MakeUI("Weapon Image", description.gameObject).AddComponent<Image>();
            description.typeText = MakeUI("Weapon Type", description.gameObject).AddComponent<TextMeshProUGUI>();
            description.descriptionText = MakeUI("Weapon Text", description.gameObject).AddComponent<TextMeshProUGUI>();
            description.damageText = MakeUI("Weapon Damage", description.gameObject).AddComponent<TextMeshProUGUI>();
            description.damageImage = MakeUI("Damage Icon", description.gameObject).AddComponent<Image>();
            description.healthText = MakeUI("Weapon Health", description.gameObject).AddComponent<TextMeshProUGUI>();
            description.healthImage = MakeUI("Health Icon", description.gameObject).AddComponent<Image>();
            unitPanel.weaponTooltipsContainer = MakeUI("Weapon Slots", unitPanel.gameObject);
            // Six slots, named "Slot 0" to "Slot 5", each get their own background, weapon image
            // and health text. The default and lit background sprites are both blank.
            for (int i = 0; i < 6; i++)
            {
                GameObject slot = MakeUI("Slot " + i, unitPanel.weaponTooltipsContainer);
                WeaponTooltipVisual tooltip = slot.AddComponent<WeaponTooltipVisual>();
                tooltip.backgroundImage = slot.AddComponent<Image>();
                tooltip.backgroundDefaultSprite = Blank("Slot");
                tooltip.backgroungMouseOverSprite = Blank("Slot Lit");
                tooltip.weaponImage = MakeUI("Slot " + i + " Weapon", slot).AddComponent<Image>();
                tooltip.healthText = MakeUI("Slot " + i + " HP", slot).AddComponent<TextMeshProUGUI>();
                tooltip.weaponDescriptionPanelVisual = description;
            }

            // End Turn is built by hand rather than with MakeButton because its behaviour, its
            // text child and its Button share one object. Program's button command finds that
            // Button by the name "End Turn".
            EndTurnButtonBehavior endTurn = MakeUI("End Turn", canvas).AddComponent<EndTurnButtonBehavior>();
            endTurn.turnManager = turnManager;
            endTurn.text = MakeUI("End Turn Text", endTurn.gameObject).AddComponent<TextMeshProUGUI>();
            endTurn.gameObject.AddComponent<Button>().onClick.AddListener(endTurn.EndTurn);

            // The pause menu reuses MainMenu with only AudioEffects and menuPopup set; its
            // AudioMenu stays unset in this scene.
            MainMenu pause = MakeUI("Pause Menu", canvas).AddComponent<MainMenu>();
            pause.AudioEffects = effects;
            // The popup starts inactive, so its "Back to main menu" button can be found by name
            // only once the popup is shown.
            pause.menuPopup = MakeUI("Pause Popup", pause.gameObject, false);
            MakeButton("Back to main menu", pause.menuPopup, pause.BackToMainMenu);
        }

        /// <summary>
        /// Builds a weapon asset whose sprites are named after the weapon, for example "Rocket" and
        /// "Rocket Item", and whose prefabs are the shared weapon and item ones. The caller sets
        /// everything else.
        /// </summary>
        private static WeaponSOAsset Weapon(string name, WeaponType type, string description, GameObject weapon, GameObject item) => new WeaponSOAsset
        {
            name = name,
            weaponType = type,
            description = description,
            weaponSprite = Blank(name),
            itemSprite = Blank(name + " Item"),
            weaponPrefab = weapon,
            itemPrefab = item,
        };

        /// <summary>
        /// Builds the germ prefab, tagged "Unit", with a sprite, a disabled path LineRenderer, an
        /// AP text, an inactive selection ring and a health bar sized 1 by 0.1. UnitVisual's line
        /// renderer, AP text and selection object are private fields and are wired by reflection;
        /// its health bar image is public.
        /// </summary>
        private static GameObject GermPrefab(GameObject prefabs)
        {
            GameObject germ = Make("Germ", prefabs);
            germ.tag = "Unit";
            germ.AddComponent<SpriteRenderer>();
            LineRenderer path = germ.AddComponent<LineRenderer>();
            path.enabled = false;
            UnitVisual visual = germ.AddComponent<UnitVisual>();
            Wire(visual, "lineRenderer", path);
            Wire(visual, "actionPointsText", MakeUI("AP", germ).AddComponent<TextMeshProUGUI>());
            GameObject selection = Make("Selection", germ, false);
            selection.AddComponent<SpriteRenderer>().sprite = Blank("Selection Ring");
            Wire(visual, "selectionGO", selection);
            visual.healthBarImage = MakeUI("Health Bar", germ).AddComponent<Image>();
            visual.healthBarImage.rectTransform.sizeDelta = new Vector2(1f, 0.1f);
            return germ;
        }

        /// <summary>
        /// Makes a particle prefab whose system runs for 1 second with particles that live 0.5
        /// seconds. Its ParticlesVisual is handed the system directly.
        /// </summary>
        private static GameObject Particles(string name, GameObject prefabs)
        {
            GameObject go = Make(name, prefabs);
            ParticleSystem particles = go.AddComponent<ParticleSystem>();
            particles.duration = 1f;
            particles.startLifetime = 0.5f;
            go.AddComponent<ParticlesVisual>().particles = particles;
            return go;
        }

        /// <summary>
        /// Arrows are active scene objects, not prefabs: each sits at the given position with a
        /// click radius of 1 unit.
        /// </summary>
        private static GameObject Arrow(string name, Vector3 position)
        {
            GameObject go = Make(name);
            go.transform.position = position;
            go.AddComponent<SpriteRenderer>().sprite = Blank("Arrow");
            go.AddComponent<CircleCollider2D>().radius = 1f;
            return go;
        }
    }
}
