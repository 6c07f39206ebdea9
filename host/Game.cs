// The host's part of the engine: it builds the first scene's persistent objects with the game's real classes,
// fills the inspector values that the scripts read and nothing else sets, and plays the player's commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.InputSystem;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Game
    {
        // The UI's letters, in the order of UI.PullSprite: Font[36] is the blank one.
        const string LETTERS = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ .?!,'-abcdefghijklmnopqrstuvwxyz";
        // How many blank entries an empty inspector list of art, sounds or renderers gets: more than the
        // highest index the scripts use (HudSprites[115], SFXDatabase[107], OST[85], the CG's MOVER_SPRITES[138]).
        const int BLANKS = 140;
        /// <summary>
        /// Fill only walks classes of GAME, and blanks only classes of ENGINE.
        /// </summary>
        static readonly Assembly GAME = typeof(GameMaster).Assembly, ENGINE = typeof(Object).Assembly;
        /// <summary>
        /// These are objects spawned by commands that stay inactive until the next frames.
        /// </summary>
        static readonly List<GameObject> pending = new List<GameObject>();
        static GameObject inspector;
        static InputManager input;

        /// <summary>Sets up a fresh engine and the first scene, as Unity does on start.</summary>
        public static void Boot(string saveFolder = null)
        {
            // Clears the engine, the spawn queue and the static singletons left by an earlier
            // Boot. This way Status and the scripts never read the previous run's objects.
            Engine.Reset();
            pending.Clear();
            GameMaster.GM = null;
            MotherBrain.MB = null;
            // A fixed seed makes every run of the same commands give the same random values.
            UnityEngine.Random.InitState(0);
            Application.persistentDataPath = saveFolder ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
            inspector = new GameObject("INSPECTOR_VALUES");
            // Fill parents the blanks to this object, so it must exist before the first Add. It is
            // kept across scene loads so the blanks outlive the first scene.
            Object.DontDestroyOnLoad(inspector);

            var gm = new GameObject("GameMaster");
            // The GameMaster stays inactive while its tree is built. Components added to an
            // inactive object wake only when it is activated, so every field set below is in place
            // before any Awake runs. All of this must come before the SetActive(true) at the end.
            gm.SetActive(false);
            var save = Add<SaveSystem>(gm);
            Add<AudioSource>(gm);
            Add<COLOR_CONTROL>(gm);
            var master = Add<GameMaster>(gm);
            master.Save = save;
            master.Mixer = new UnityEngine.Audio.AudioMixer();

            var bgm = Child(gm, "BGM");
            master.BGM = Add<BGMControl>(bgm);
            // The tune loops, as BGMControl sets it back after a jingle: the plainest value.
            Add<AudioSource>(bgm).loop = true;

            var camera = Child(gm, "Main Camera");
            master.MainCamera = Add<CameraControl>(camera);
            master.MainCamera.BOUNDS = master.MainCamera.HARD_BOUNDS = LayerMask.GetMask("CameraBounds");
            var ui = Child(camera, "UI");
            Add<AudioSource>(ui);
            var uiScript = master.UI = Add<UI>(ui);
            // Each letter's sprite is named by that one letter, at its place in LETTERS. 'A' is
            // Font[10] and the blank is Font[36]. Letters reads these one-letter names back, so
            // the names must stay one character long.
            uiScript.Font = uiScript.Font_DELTA = uiScript.AncientFont = uiScript.AncientFont_DELTA =
                LETTERS.Select(c => Sprite.Blank(c.ToString())).ToArray();
            master.MainCamera.BG_PARALAX = Add<PARALAX>(Child(camera, "BACKGROUND"));
            var cg = ui.transform.GetChild(7).gameObject;
            cg.name = "CG";
            Add<CG_CONTROLLER>(cg);
            Add<TOOLTIP_WINDOW>(ui.transform.GetChild(6).GetChild(4).gameObject);
            // The speakers' faces are art no file holds: blank ones for each speaker id and expression that
            // UI.CreateSpeech callers pass (up to 74 and 11).
            Add<PORTRAIT_CONTROL>(ui.transform.GetChild(3).GetChild(0).gameObject).CHARACTERS = Enumerable.Range(0, BLANKS)
                .Select(id => new PORTRAIT_CONTROL.CHARACTER_FACES
                {
                    EXPRESSIONS = Enumerable.Range(0, 16).Select(e => new PORTRAIT_CONTROL.EXPRESSION
                    {
                        OPEN_BLINK = Sprite.Blank("face " + id + " " + e),
                        CLOSED_BLINK = Sprite.Blank("face " + id + " " + e),
                        OPEN_MOUTH = Sprite.Blank("face " + id + " " + e),
                        CLOSED_MOUTH = Sprite.Blank("face " + id + " " + e),
                    }).ToArray(),
                }).ToArray();
            Menus(ui.transform);
            Cards(uiScript);
            // The game-over screen that UI.GO_SCREEN holds, hidden (quitting to the title hides it): the plainest one, its
            // art blank, its quit and try-again buttons left and right of the centre that is selected first.
            var gameOver = Child(ui, "GAME_OVER");
            gameOver.SetActive(false);
            var over = uiScript.GO_SCREEN = Add<GAMEOVER_SCREEN>(gameOver);
            over.CENTER = Press(gameOver.transform, 0, "CENTER", UIButton.ButtonType.NULL, 0, 0, -40);
            over.QUIT_BUTTON = Press(gameOver.transform, 1, "QUIT", UIButton.ButtonType.GO_QUIT, 0, -60, -40);
            over.TRY_AGAIN = Press(gameOver.transform, 2, "TRY_AGAIN", UIButton.ButtonType.GO_CONT, 0, 60, -40);

            var brain = Child(gm, "MotherBrain");
            Add<AudioSource>(brain);
            var mb = Add<MotherBrain>(brain);
            // The layers of stubs/UnityEngine's table: the plainest masks that let the casts find the level.
            mb.GROUND = mb.AIGROUND = mb.GHOST_GROUND = LayerMask.GetMask("Ground", "Platform");
            mb.CIELING = mb.WALL = mb.AIWALL = mb.PLAYER_WALL = LayerMask.GetMask("Ground", "Wall");
            mb.HITABLES = LayerMask.GetMask("Interactable", "Enemy");
            mb.PLAYERTRIGGERS = LayerMask.GetMask("Interactable", "Hazard", "Enemy", "PlayerTrigger");
            mb.AIFLY = mb.VISION = LayerMask.GetMask("Ground", "Wall", "Player");
            mb.CAMERA_BOUNDS = LayerMask.GetMask("CameraBounds");
            mb.FIREBALL_HITS = LayerMask.GetMask("Ground", "Wall", "Enemy", "Interactable");

            var im = Child(gm, "InputManager");
            Add<PlayerInput>(im);
            input = Add<InputManager>(im);

            Player();
            ArcadeOpening();
            Attacks();
            // The coin-recovery prefab that every LEVELCONTROL.Awake loads and hides: the plainest one, an
            // Interactable of its kind with its collider.
            var winston = Engine.RegisterPrefab("INTS/WINSTON", new GameObject("WINSTON"));
            winston.AddComponent<BoxCollider2D>();
            winston.AddComponent<Interactable>().Type = Interactable.Int.WINSTON;
            MedalRing();
            // The combo counter that an arcade LEVELCONTROL loads: a MULTIPLIER with its clips (blank ones, named
            // after the field): the plainest that lets a combo count.
            Add<MULTIPLIER>(Engine.RegisterPrefab("LEVELOBJECTS/MULTIPLIER", new GameObject("MULTIPLIER")));
            var spawner = Add<OBJ_SPAWNER>(Child(gm, "OBJ_SPAWNER"));
            // The pools' prefabs are not in any file: one plain effect each (a sprite that PLAYER_FX moves and
            // FADE_OUT fades, at speed 1), one copy a tag: the plainest pools that let the effects run.
            foreach (string tag in new[] { "AIR", "A_I", "BIG_SPLASH", "BOOST", "CANNON_SMOKE", "DUST", "FLARE_TRAIL", "HEAL", "LAND_PUFF",
                "MALICE_STONE", "MALICE_STONE_FLING", "MASK_BOOST", "RIOT_FLARE", "SNAKE", "SPARK", "SPLOOSH", "STAR1", "STAR2", "STAR3" })
            {
                var fx = Engine.RegisterPrefab("FX/" + tag, new GameObject(tag));
                fx.AddComponent<SpriteRenderer>();
                fx.AddComponent<PLAYER_FX>();
                fx.AddComponent<FADE_OUT>().Speed = 1;
                Child(fx, "SPRITE");
                spawner.POOLS.Add(new OBJ_SPAWNER.POOL { TAG = tag, PREFAB = fx, COUNT = 1 });
            }

            // Activating the root wakes the whole tree at once, with every inspector value already
            // set.
            gm.SetActive(true);
        }

        /// <summary>The player prefab that Resources.Load("PLAYER/JESTER") gives, with the children that
        /// PlayerCharacter.Awake reads by place: 0 the ball (moved out in Awake), 1 the sounds and emotes, 3 the
        /// held item's sprite, 4 the mask, 5 the camera target.</summary>
        static void Player()
        {
            var jester = Engine.RegisterPrefab("PLAYER/JESTER", new GameObject("JESTER"));
            jester.layer = LayerMask.NameToLayer("Player");
            jester.AddComponent<BoxCollider2D>().size = new Vector2(8, 16);
            Add<AFTER_IMAGE>(jester);
            // The prefab is Belle's (its file's initial value is RIOT, which only Bonnie turns into), facing right.
            var pc = Add<PlayerCharacter>(jester);
            pc.ACTIVE_CHARACTER = PlayerCharacter.CHARACTER.BELLE;
            pc.FACING = MotherBrain.DIRECTION.RIGHT;
            var ball = Child(jester, "BALL");
            ball.layer = LayerMask.NameToLayer("Ball");
            ball.AddComponent<BoxCollider2D>().size = new Vector2(8, 8);
            Add<JesterBall>(ball);
            Child(jester, "SFX");
            Child(jester, "BODY");
            Child(Child(jester, "ITEM"), "ITEM_ANIMATION");
            var mask = Child(jester, "MASK");
            mask.AddComponent<SpriteMask>();
            Add<MASK_ANIMATOR>(mask);
            Child(jester, "CAM_TAR");
        }

        /// <summary>The ring that a finished level shows (GameMaster.CompleteSequence): MEDAL_RING with a medal for
        /// each of its fields, each with its sprite (child 0) and the sprite's shine (its child 0): the plainest.</summary>
        static void MedalRing()
        {
            var ring = Engine.RegisterPrefab("LEVELOBJECTS/MEDAL_RING", new GameObject("MEDAL_RING"));
            var medals = ring.AddComponent<MEDAL_RING>();
            // Builds medal → SPRITE → SHINE and returns the medal itself (the shine's
            // grandparent). Medal("COIN") gives the transform named COIN.
            Transform Medal(string name) => Child(Child(Child(ring, name), "SPRITE"), "SHINE").transform.parent.parent;
            medals.SPEED = Medal("SPEED");
            medals.TARGET = Medal("TARGET");
            medals.LONG = Medal("LONG");
            medals.UNTOUCHABLE = Medal("UNTOUCHABLE");
            medals.COIN = Medal("COIN");
        }

        /// <summary>The prefabs that the arcade's opening (GameMaster.GAME_START) loads: the two movers that
        /// CUTSCENE_MOVER walks and the flowers, a plain projectile; no file holds their art: the plainest that run.</summary>
        static void ArcadeOpening()
        {
            foreach (string path in new[] { "CUTSCENE/CUTSCENE_BONNIE", "CUTSCENE/BONNIE_CUT" })
                Add<CUTSCENE_MOVER>(Engine.RegisterPrefab(path, new GameObject(path.Substring(9))));
            Add<Projectile>(Engine.RegisterPrefab("CUTSCENE/FLOWERS", new GameObject("FLOWERS")));
        }

        /// <summary>The prefabs that enemies and bosses load for their attacks and fights. No file holds them: each is
        /// the plainest that runs, its art blank, a 16 by 16 box with a renderer and an Animator and the classes that
        /// the code reads of it; what hurts the player is a hazard as the level's are (tag HAZARD on the Hazard layer).
        /// Paths whose class no file names stay blank.</summary>
        static void Attacks()
        {
            // Projectiles, popped by the hit that they give (Hazard PROJ), of the kind that their path or the call that
            // fires them names, else NORM, at Speed 1: the plainest that flies. A BG shot, a beam and LEADRA's arrow
            // light their box when their code says so. LEER's ice arrows fire themselves the way that their path names.
            foreach (var (path, kind) in new[] { ("ENEMIES/SPRAY_CAN", Projectile.PROJ_TYPE.NORM), ("ENEMIES/FIREBALL", Projectile.PROJ_TYPE.NORM),
                ("ENEMIES/CUPID_ARROW", Projectile.PROJ_TYPE.NORM), ("ENEMIES/BASEBALL", Projectile.PROJ_TYPE.NORM), ("BOSSES/LANCE", Projectile.PROJ_TYPE.NORM),
                ("BOSSES/JACK_KNIFE", Projectile.PROJ_TYPE.NORM), ("BOSSES/COLORGRAVE_BEAM", Projectile.PROJ_TYPE.NORM), ("BOSSES/PUKE_AXE", Projectile.PROJ_TYPE.NORM),
                ("BOSSES/MALICE_BALL", Projectile.PROJ_TYPE.AIMED), ("BOSSES/AIMED_PROJ", Projectile.PROJ_TYPE.AIMED), ("BOSSES/BG_SHOT", Projectile.PROJ_TYPE.BG),
                ("BOSSES/BOOK", Projectile.PROJ_TYPE.BOOK), ("BOSSES/POT_BOMB", Projectile.PROJ_TYPE.POT_BOMB), ("BOSSES/SPARK", Projectile.PROJ_TYPE.SPARK),
                ("BOSSES/SKULL_PROJECTILE", Projectile.PROJ_TYPE.BOUNCING_SKULL), ("BOSSES/LEADRA_ARROW", Projectile.PROJ_TYPE.LEADRA_BOLT),
                ("BOSSES/LEER_ARROWDL", Projectile.PROJ_TYPE.ICE_ARROW), ("BOSSES/LEER_ARROWDR", Projectile.PROJ_TYPE.ICE_ARROW),
                ("BOSSES/LEER_ARROW_DOWN", Projectile.PROJ_TYPE.ICE_ARROW) })
            {
                GameObject shot = Hurts(path, Hazard.HazardType.PROJ);
                // These start with their box unlit, because their own code lights it. Every other
                // shot can hit from its first frame.
                shot.GetComponent<BoxCollider2D>().enabled = kind != Projectile.PROJ_TYPE.BG && kind != Projectile.PROJ_TYPE.LEADRA_BOLT
                    && path != "BOSSES/COLORGRAVE_BEAM";
                var projectile = Add<Projectile>(shot);
                projectile.PROJ = kind;
                projectile.Speed = 1;
                // The direction comes from the path's ending: LEER_ARROWDL goes DOWNLEFT,
                // LEER_ARROWDR goes DOWNRIGHT, and LEER_ARROW_DOWN goes DOWN. Every other shot
                // keeps its class's default.
                projectile.DIR = path.EndsWith("DL") ? MotherBrain.DIRECTION.DOWNLEFT : path.EndsWith("DR") ? MotherBrain.DIRECTION.DOWNRIGHT
                    : path.EndsWith("DOWN") ? MotherBrain.DIRECTION.DOWN : projectile.DIR;
            }
            // Spikes and waves that hurt while their box is lit (their code lights it after its delay). SMITE forms
            // for a second and stays a second; a wave hurts for half a second, then goes in half a second, and one
            // named for a side rolls that way, a box (16) at a time, a tenth of a second apart, as a copy of itself.
            foreach (string path in new[] { "BOSSES/MALICE_SPIKE", "BOSSES/WREN_SMITE" })
            {
                var smite = Add<SMITE>(Hurts(path, Hazard.HazardType.DAMAGE));
                smite.GetComponent<BoxCollider2D>().enabled = false;
                // The spike forms after one second and lasts one second.
                smite.DELAY = smite.LIFETIME = CONSTS.ONESEC;
            }
            foreach (string path in new[] { "BOSSES/SHOCKWAVE", "BOSSES/FAST_SHOCKWAVE", "BOSSES/SHOCKWAVE_LEFT_BONNIE", "BOSSES/SHOCKWAVE_RIGHT_BONNIE" })
            {
                var wave = Add<Shockwave>(Hurts(path, Hazard.HazardType.DAMAGE));
                wave.GetComponent<BoxCollider2D>().enabled = false;
                (wave.SpawnDelay, wave.CollTime, wave.TimeToDie, wave.Offset) = (0.1f, 0.5f, 0.5f, 16);
                wave.SpawnDir = path.EndsWith("LEFT_BONNIE") ? MotherBrain.DIRECTION.LEFT
                    : path.EndsWith("RIGHT_BONNIE") ? MotherBrain.DIRECTION.RIGHT : MotherBrain.DIRECTION.NULL;
                // The wave clones itself, so each step of a roll is the same prefab.
                wave.Clone = wave.gameObject;
            }
            Add<TEDRA_BALL>(Hurts("BOSSES/THROWN_SPIKE", Hazard.HazardType.DAMAGE));
            Add<LEER_SPIKES>(Hurts("BOSSES/LEER_SPIKES", Hazard.HazardType.DAMAGE));
            Prefab("BOSSES/LANCE_L", "Default");
            Prefab("BOSSES/LANCE_R", "Default");
            Add<PLAYER_PROJECTILE>(Prefab("PLAYER/CHIME_FIREBALL", "Default"));
            // The drops that LEADRA and a cut snake leave: picked up as the level's pickups are (an Interactable of
            // type PICKUP), then drawn to the player; they burst out at no speed, the plainest.
            foreach (var (path, kind) in new[] { ("BOSSES/LEADRA_VITALITY", Pickup.PType.VITALITY), ("BOSSES/MAGIC_DROP", Pickup.PType.DROPPED_MAGIC) })
            {
                GameObject drop = Prefab(path, "Interactable");
                drop.tag = "INT";
                Add<Interactable>(drop).Type = Interactable.Int.PICKUP;
                Add<Pickup>(drop).Type = kind;
                Add<DRAW>(drop).TYPE = DRAW.DRAW_TYPE.PICKUP;
                Add<SPAWN_BURST>(drop);
            }
            Foe("ENEMIES/BARREL", Enemy.ETYPE.BARREL, typeof(BARREL));
            Foe("BOSSES/CRELON", Enemy.ETYPE.CRELON, typeof(CRELON));
            Foe("BOSSES/TEDRA_CLONE", Enemy.ETYPE.TEDRA_CLONE, typeof(TEDRA_CLONE));
            // URSYLA with the five blades that she summons (URSYLA_BOSS.MALICE_BLADES, placed by her Awake).
            GameObject ursyla = Foe("BOSSES/URSYLA", Enemy.ETYPE.URSYLA, typeof(URSYLA_BOSS));
            Add<AudioSource>(ursyla);
            List<URSYLA_SPIKE> blades = ursyla.GetComponent<URSYLA_BOSS>().MALICE_BLADES;
            for (int i = 0; i < 5; i++)
                blades.Add(Add<URSYLA_SPIKE>(Hurts("BLADE" + i, Hazard.HazardType.DAMAGE, ursyla)));
        }

        /// <summary>An enemy as a level holds one (tag ENEMY on the Enemy layer, Enemy of its kind and its class) with
        /// its hurting box (child 0), the hazard that the level's enemies have.</summary>
        static GameObject Foe(string path, Enemy.ETYPE kind, Type script)
        {
            GameObject foe = Prefab(path, "Enemy");
            foe.tag = "ENEMY";
            Add<Enemy>(foe).TYPE = kind;
            // AddComponent(Type) does not go through Add<T>, so the class's inspector fields are
            // filled here.
            Fill(foe.AddComponent(script));
            // The 12 by 12 hurting box sits inside the enemy's 16 by 16 one.
            Hurts("HIT", Hazard.HazardType.ENEMY_DAMAGE, foe).GetComponent<BoxCollider2D>().size = new Vector2(12, 12);
            return foe;
        }

        /// <summary>A hazard that hurts the player: a prefab of its own, or a part of the given one.</summary>
        static GameObject Hurts(string path, Hazard.HazardType type, GameObject parent = null)
        {
            GameObject go = Prefab(path, "Hazard", parent);
            go.tag = "HAZARD";
            Add<Hazard>(go).Type = type;
            return go;
        }

        static GameObject Prefab(string path, string layer, GameObject parent = null)
        {
            // With a parent, the path is only the part's name, and nothing is registered as a
            // prefab. Otherwise the name is the text after the first '/': "BOSSES/LANCE_L" gives
            // LANCE_L, and a path with no '/' keeps its whole text.
            GameObject go = parent ? Child(parent, path) : Engine.RegisterPrefab(path, new GameObject(path.Substring(path.IndexOf('/') + 1)));
            go.layer = LayerMask.NameToLayer(layer);
            go.AddComponent<BoxCollider2D>().size = new Vector2(16, 16);
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<Animator>();
            return go;
        }

        /// <summary>The menus of the first scene, at the children's places that UI.cs reads, with the buttons
        /// that the jobs press: laid out in columns on the UI layer, so that UI.MenuNav's casts find them.</summary>
        static void Menus(Transform ui)
        {
            Transform menus = At(ui, 0, "MENUS").GetChild(1);
            Transform title = At(menus, 0, "TITLE");
            Press(title, 0, "SPLASH", UIButton.ButtonType.SPLASH, 0, 0, 0);

            Transform saves = At(menus, 1, "SAVES");
            // Every menu but the title starts hidden.
            saves.gameObject.SetActive(false);
            for (int slot = 1; slot <= 3; slot++)
            {
                // Slots 1 to 3 go to children 0 to 2, at y 40, 20 and 0. Each slot's delete button
                // is its child, 80 to the right. The enum value is "Slot" plus the slot's number.
                UIButton load = Press(saves, slot - 1, "SLOT" + slot, UIButton.ButtonType.LOAD, slot, 0, 60 - 20 * slot);
                load.gameObject.AddComponent<SAVE_BUTTON>().SaveSlot = (SaveSystem.Slot)Enum.Parse(typeof(SaveSystem.Slot), "Slot" + slot);
                // The SAVE_BUTTON is added directly rather than through Add, so it is filled by
                // hand.
                Fill(load.GetComponent<SAVE_BUTTON>());
                Press(load.transform, 0, "DELETE" + slot, UIButton.ButtonType.DELETE, slot, 80, 0);
            }
            At(Press(saves, 3, "ARCADE", UIButton.ButtonType.ARCADE, 0, 0, -20).transform, 0, "LOCK");
            Nav(Press(saves, 4, "OPTIONS", UIButton.ButtonType.MENU_NAV, 0, 0, -40), MENU_NAV.MENU.MAIN_OPTIONS);
            Nav(Press(saves, 5, "FEATS", UIButton.ButtonType.MENU_NAV, 0, 0, -60), MENU_NAV.MENU.FEATS);
            Press(saves, 6, "EXIT", UIButton.ButtonType.EXIT, 0, 0, -80);

            Transform options = At(menus, 2, "OPTIONS");
            options.gameObject.SetActive(false);
            Nav(Press(options, 0, "BACK", UIButton.ButtonType.MENU_NAV, 0, 0, 60), MENU_NAV.MENU.SAVES);
            OptionPage(At(options, 1, "PAGE1"), OPTION_BUTTON.OPTION.RUN_TOGGLE, OPTION_BUTTON.OPTION.SFX, OPTION_BUTTON.OPTION.VOL,
                OPTION_BUTTON.OPTION.TXT, OPTION_BUTTON.OPTION.DEATH_RESET, OPTION_BUTTON.OPTION.TIMER);
            OptionPage(At(options, 2, "PAGE2"), OPTION_BUTTON.OPTION.VSYNC, OPTION_BUTTON.OPTION.CAMERA, OPTION_BUTTON.OPTION.QUEST_HELPER,
                OPTION_BUTTON.OPTION.GUESTS, OPTION_BUTTON.OPTION.RESO, OPTION_BUTTON.OPTION.WINDOW);
            // PAGE1 is the page that shows when the options open.
            options.GetChild(2).gameObject.SetActive(false);

            // The feats: the page switch (selected on opening), the two pages that it swaps, with the feat buttons in
            // rows of five (ID0-ID19, then the rest), and the way back; the feat window: back, the title background
            // reward (child 1), the feat's icon (2) and the palette reward (4). The plainest layout that runs.
            Transform feats = At(menus, 3, "FEATS");
            feats.gameObject.SetActive(false);
            Nav(Press(feats, 0, "NEXT_PAGE", UIButton.ButtonType.MENU_NAV, 0, 0, 60), MENU_NAV.MENU.FEAT_TOGGLE);
            // i / 20 picks the page: feats 0-19 go to PAGE1 (child 1) and feats 20-39 to PAGE2
            // (child 2). i % 20 is the button's place on its page. x is 20 × (i % 5) and y is 40 −
            // 20 × row. For example, feat 23 is PAGE2 child 3 at (60, 40), and feat 7 is PAGE1
            // child 7 at (40, 20). A number with no enum name is named by its digits.
            for (int i = 0; i < 40; i++)
                Press(At(feats, 1 + i / 20, "PAGE" + (1 + i / 20)), i % 20, ((FEAT_BUTTON.ID_NUM)i).ToString(), UIButton.ButtonType.FEATTOOLTIP, 0,
                    20 * (i % 5), 40 - 20 * (i % 20 / 5)).gameObject.AddComponent<FEAT_BUTTON>().ID = (FEAT_BUTTON.ID_NUM)i;
            // Only PAGE1 shows when the feats open.
            feats.GetChild(2).gameObject.SetActive(false);
            Nav(Press(feats, 3, "BACK", UIButton.ButtonType.MENU_NAV, 0, 0, -60), MENU_NAV.MENU.CLOSE_FEATS);
            Transform featWindow = At(menus, 4, "FEAT_WINDOW");
            featWindow.gameObject.SetActive(false);
            Nav(Press(featWindow, 0, "BACK", UIButton.ButtonType.MENU_NAV, 0, 0, 20), MENU_NAV.MENU.FEATS);
            Press(featWindow, 1, "BACKGROUND", UIButton.ButtonType.REWARD_MENU, 0, 0, 0);
            At(featWindow, 2, "ICON");
            Press(featWindow, 4, "PALETTE", UIButton.ButtonType.REWARD_COLOR, 0, 0, -20);
            Add<FEAT_WINDOW>(featWindow.gameObject);

            Transform modes = At(menus, 6, "MODE_SELECT");
            modes.gameObject.SetActive(false);
            Press(modes, 4, "BELLE", UIButton.ButtonType.MODE_SELECT, 0, 0, 0);
            Press(modes, 5, "BONNIE", UIButton.ButtonType.MODE_SELECT, 1, 40, 0);

            Transform yesNo = At(ui, 4, "YES_NO");
            // Set aside from the menus' column at x 0, so its buttons share no places with the
            // menu buttons.
            yesNo.localPosition = new Vector3(200, 0, 0);
            yesNo.gameObject.SetActive(false);
            Press(yesNo, 0, "YES", UIButton.ButtonType.YES, 0, 0, 0);
            Press(yesNo, 1, "NO", UIButton.ButtonType.NO, 0, 40, 0);

            Transform pause = At(ui, 6, "PAUSE");
            // Set aside on the other side, for the same reason.
            pause.localPosition = new Vector3(-200, 0, 0);
            pause.gameObject.SetActive(false);
            Transform pauseBase = At(pause, 2, "BASE");
            Press(pauseBase, 0, "RETURN", UIButton.ButtonType.RETURN, 0, 0, 20);
            Transform exit = Press(pauseBase, 1, "EXIT", UIButton.ButtonType.EXIT, 0, 0, 0).transform;
            exit.gameObject.AddComponent<UI_EXIT>();
            At(exit, 0, "MAP_LABEL");
            At(exit, 1, "LEVEL_LABEL");
            Nav(Press(pauseBase, 2, "OPTIONS", UIButton.ButtonType.MENU_NAV, 0, 0, -20), MENU_NAV.MENU.OPT_TOGGLE);
            Transform pocket = Press(pauseBase, 3, "POCKET", UIButton.ButtonType.POCKET_TOOLTIP, 0, 0, -40).transform;
            pocket.gameObject.AddComponent<TOOLTIP_BUTTON>().TYPE = TOOLTIP_BUTTON.TOOLTIP_TYPE.POCKET_SLOT;
            At(pocket, 0, "ICON");
            Transform tooltip = At(pause, 4, "TOOLTIP");
            var window = tooltip.GetComponent<TOOLTIP_WINDOW>();
            // The tooltips' titles and texts are in no file: empty ones, the plainest that let the window open.
            window.TOOLTIP_DATABASE = Enumerable.Range(0, 30).Select(i => new TOOLTIP_WINDOW.TOOLTIP_DATA { TITLE = "", ABOUT = "" }).ToList();
            window.BACK_BUTTON = Press(tooltip, 0, "BACK", UIButton.ButtonType.MENU_NAV, 0, 0, 60);
            Nav(window.BACK_BUTTON, MENU_NAV.MENU.CLOSE_PAUSE_TOOLTIP);
            OptionPage(At(pause, 5, "OPTIONS"), OPTION_BUTTON.OPTION.RUN_TOGGLE, OPTION_BUTTON.OPTION.SFX, OPTION_BUTTON.OPTION.VOL, OPTION_BUTTON.OPTION.TXT);
            // The pause menu opens on its base page. The options page stays hidden until it is
            // toggled.
            pause.GetChild(5).gameObject.SetActive(false);
        }

        /// <summary>The card table that UI.CARDS holds (CARD_GAME, the UI's child 11, past those that UI.cs reads):
        /// its board, shown while a game is on, with the six cards of each hand, the player's as CARD buttons on the UI
        /// layer in a row that PLAYER_TURN's ray (from the table's place + (-95, -64), to the right) and the stick reach,
        /// an EXIT button left of the first card (past the ray's start); the five places the cards move to (0 the
        /// enemy's play, 1 the player's, 2 the enemy's pile, 3 the player's, 4 the shuffle); the two faces and the two
        /// scores. Places and spacing are the plainest that let it run.</summary>
        static void Cards(UI ui)
        {
            var game = ui.CARDS = Add<CARD_GAME>(At(ui.transform, 11, "CARDS").gameObject);
            Transform board = (game.BOARD = Child(game.gameObject, "BOARD")).transform;
            for (int i = 0; i < 6; i++)
            {
                Transform enemy = At(board, i, "ENEMY_CARD" + i);
                // The enemy's cards sit at x −80 to 20 (card 5 at 20), at y 64. The player's cards
                // sit at the same x values at y −64, which is the height of PLAYER_TURN's ray.
                enemy.localPosition = new Vector3(-80 + 20 * i, 64, 0);
                game.ENEMY_HAND.Add(Add<ELEMENTAL_CARD>(enemy.gameObject));
                game.PLAYER_HAND.Add(Add<ELEMENTAL_CARD>(Press(board, 6 + i, "CARD" + i, UIButton.ButtonType.CARD, i, -80 + 20 * i, -64).gameObject));
            }
            // At x −100 the EXIT button lies left of the ray's start at −95, so the ray, going
            // right, never hits it.
            Press(board, 12, "EXIT", UIButton.ButtonType.EXIT, 0, -100, -64);
            string[] places = { "ENEMY_PLAY", "PLAYER_PLAY", "ENEMY_PILE", "PLAYER_PILE", "SHUFFLE" };
            Vector3[] at = { new Vector3(0, 24, 0), new Vector3(0, -24, 0), new Vector3(100, 64, 0), new Vector3(100, -64, 0), Vector3.zero };
            // Add<CARD_GAME> has already run Fill, which puts BLANKS placeholder transforms into
            // an empty POSITIONS list. Clearing it first makes the five places below indices 0 to
            // 4, as CARD_GAME reads them. The hands need no clearing, because a list of a game
            // class is never filled.
            game.POSITIONS.Clear();
            for (int i = 0; i < places.Length; i++)
            {
                game.POSITIONS.Add(At(board, 13 + i, places[i]));
                game.POSITIONS[i].localPosition = at[i];
            }
            game.ENEMY = Add<FAKE_PORTRAIT>(At(board, 18, "ENEMY_FACE").gameObject);
            game.PLAYER = Add<FAKE_PORTRAIT>(At(board, 19, "PLAYER_FACE").gameObject);
        }

        /// <summary>A page of options: child 1 a toggle (the page's first button), then a row for each setting with
        /// its bar (child 0), down (1) and, to its right, up (2) buttons, toggles with their check mark; last, the
        /// page switch.</summary>
        static void OptionPage(Transform page, OPTION_BUTTON.OPTION toggle, params OPTION_BUTTON.OPTION[] settings)
        {
            At(page, 0, "TITLE");
            Option(Press(page, 1, toggle.ToString(), UIButton.ButtonType.OPTIONS_UP, 0, 0, 40), toggle);
            int i = 2;
            foreach (OPTION_BUTTON.OPTION setting in settings)
            {
                Transform row = At(page, i, setting.ToString());
                // The rows step down 20 from the toggle at y 40. The first setting (i = 2) is at y
                // 20. On PAGE1, with five settings, the rows run from 20 to −60, and the page
                // switch becomes child 7 at y −80.
                row.localPosition = new Vector3(0, 60 - 20 * i, 0);
                At(row, 0, "BAR");
                Option(Press(row, 1, "DOWN", UIButton.ButtonType.OPTIONS_DOWN, 0, 0, 0), setting);
                Option(Press(row, 2, "UP", UIButton.ButtonType.OPTIONS_UP, 0, 20, 0), setting);
                i++;
            }
            Nav(Press(page, i, "NEXT_PAGE", UIButton.ButtonType.MENU_NAV, 0, 0, 60 - 20 * i), MENU_NAV.MENU.OPT_TOGGLE);
        }

        static void Option(UIButton button, OPTION_BUTTON.OPTION setting)
        {
            button.gameObject.AddComponent<OPTION_BUTTON>().SETTING = setting;
            At(button.transform, 0, "CHECK");
        }

        static void Nav(UIButton button, MENU_NAV.MENU destination) => button.gameObject.AddComponent<MENU_NAV>().DESTINATION = destination;

        static UIButton Press(Transform parent, int index, string name, UIButton.ButtonType type, int id, float x, float y)
        {
            Transform t = At(parent, index, name);
            t.localPosition = new Vector3(x, y, 0);
            t.gameObject.layer = LayerMask.NameToLayer("UI");
            // Every button gets the same 8 by 8 box on the UI layer, so the menu's casts can hit
            // it.
            t.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(8, 8);
            var button = Add<UIButton>(t.gameObject);
            button.BT = type;
            button.ID = id;
            return button;
        }

        static Transform At(Transform parent, int index, string name)
        {
            Transform t = parent.GetChild(index);
            t.name = name;
            return t;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        static T Add<T>(GameObject go) where T : Component
        {
            // A component that is already there is reused and filled again. Fill leaves its filled
            // fields alone.
            var c = go.GetComponent<T>() ?? go.AddComponent<T>();
            Fill(c);
            return c;
        }

        /// <summary>The inspector values that the scene held and no file says: blank art, sounds, objects
        /// and renderers named after their field, for each engine-typed field left empty.</summary>
        static void Fill(Component c)
        {
            // Walks the component's class and its bases while they belong to the game, and stops
            // at engine classes such as MonoBehaviour. Only public fields declared on each class
            // are filled. A field is touched only when it is empty, so running Fill twice on one
            // component leaves the first blanks in place.
            for (Type t = c.GetType(); t != null && t.Assembly == GAME; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    object value = f.GetValue(c);
                    // An empty array is replaced with BLANKS entries named "FIELD i", for example
                    // "HudSprites 115". A non-empty one is left as the scene set it.
                    if (ft.IsArray && Blankable(ft.GetElementType()) && ((Array)value).Length == 0)
                    {
                        var array = Array.CreateInstance(ft.GetElementType(), BLANKS);
                        Transform holder = Holder(f.Name);
                        for (int i = 0; i < BLANKS; i++) array.SetValue(Blank(ft.GetElementType(), f.Name + " " + i, holder), i);
                        f.SetValue(c, array);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Blankable(ft.GetGenericArguments()[0]) && ((IList)value).Count == 0)
                    {
                        Transform holder = Holder(f.Name);
                        // A list is filled in place, so any reference to that list object sees the
                        // blanks.
                        for (int i = 0; i < BLANKS; i++) ((IList)value).Add(Blank(ft.GetGenericArguments()[0], f.Name + " " + i, holder));
                    }
                    else if (Blankable(ft) && (Object)value == null)
                        f.SetValue(c, Blank(ft, f.Name, inspector.transform));
                }
        }

        /// <summary>
        /// Blanks are made only for concrete engine objects. The base classes and input-system
        /// types are left unset.
        /// </summary>
        static bool Blankable(Type t) => t.Assembly == ENGINE && typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Object)
            && t != typeof(MonoBehaviour) && t.Namespace != "UnityEngine.InputSystem";

        // The blanks of one list share a parent of their own, as a scene's rows of renderers do.
        static Transform Holder(string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(inspector.transform, false);
            return go.transform;
        }

        static Object Blank(Type t, string name, Transform parent)
        {
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var go = new GameObject(name);
                go.transform.SetParent(parent, false);
                // A Transform cannot be added, so the new object's own transform is returned.
                return t == typeof(GameObject) ? go : t == typeof(Transform) ? go.transform : go.AddComponent(t);
            }
            if (t == typeof(Material)) return new Material(name);
            // Any other engine object is built with its parameterless constructor, even a
            // non-public one.
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        /// <summary>Runs one command line and gives back what it prints.</summary>
        public static string Run(string line)
        {
            // Text after '#' is a comment. A line that is empty or holds only a comment prints
            // nothing.
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return "";
            try
            {
                switch (w[0])
                {
                    case "frames":
                        Frames(int.Parse(w[1]));
                        return Status();
                    case "press":
                        Button(w[1], true);
                        return "";
                    case "release":
                        Button(w[1], false);
                        return "";
                    case "move":
                        input.OnMove(new InputAction.CallbackContext(InputActionPhase.Performed, new Vector2(Number(w[1]), Number(w[2]))));
                        return "";
                    case "spawn":
                        return Spawn(w);
                    case "set":
                        return Set(w[1], string.Join(" ", w.Skip(2)));
                    case "call":
                        return Call(w[1], w.Skip(2).ToArray());
                    case "show":
                        return Show(w[1]);
                    default:
                        return "unknown command: " + w[0] + "\n";
                }
            }
            catch (Exception e) when (!(e is OutOfMemoryException))
            {
                // An exception thrown inside a called method arrives wrapped, so the script's own
                // error is printed. Out-of-memory is never caught. A command with too few words
                // fails here as an index error.
                return "error: " + (e is TargetInvocationException t ? t.InnerException : e) + "\n";
            }
        }

        /// <summary>Runs N frames; objects spawned since the last frames are activated first.</summary>
        public static void Frames(int n)
        {
            // Objects spawned by commands wake here, before the first step, even when n is 0.
            // Steps stop early once the game asks to quit.
            foreach (GameObject go in pending)
                if (go) go.SetActive(true);
            pending.Clear();
            for (int i = 0; i < n && !Engine.QuitRequested; i++)
                Engine.Step();
        }

        /// <summary>What the player does with a button, as PlayerInput calls the InputManager handler: the actions
        /// press in release-only mode, Started on the press and Performed on the release, which the handlers read
        /// as the button let go.</summary>
        public static void Button(string name, bool down) =>
            Handle(name.ToUpperInvariant(), down ? InputActionPhase.Started : InputActionPhase.Performed);

        static void Handle(string name, InputActionPhase phase)
        {
            // The button's name is upper-cased into the handler's name: "press jump" calls
            // OnJUMPInput. A name with no handler throws, and Run prints it as an error.
            MethodInfo handler = typeof(InputManager).GetMethod("On" + name + "Input") ?? throw new ArgumentException("no button " + name);
            handler.Invoke(input, new object[] { new InputAction.CallbackContext(phase, null) });
        }

        static string Status()
        {
            var s = new StringBuilder();
            s.Append("frame ").Append(Time.frameCount).Append(" state ").Append(GameMaster.GM.GAMESTATE);
            PlayerCharacter pc = GameMaster.GM.PC;
            if (pc) s.Append(" player ").Append(pc.transform.position).Append(' ').Append(pc.MSTATUS);
            string chat = Chat();
            if (chat.Length > 0) s.Append(" chat \"").Append(chat).Append('"');
            string text = Letters(GameMaster.GM.UI.Text);
            if (text.Length > 0) s.Append(" text \"").Append(text).Append('"');
            return s.Append('\n').ToString();
        }

        /// <summary>The text that the chat window shows: the names of the letter sprites on screen.</summary>
        public static string Chat()
        {
            UI ui = GameMaster.GM.UI;
            // UI child 3 holds the speech window, and while it is hidden no chat is read.
            if (!ui || !ui.transform.GetChild(3).gameObject.activeInHierarchy) return "";
            return Letters(ui.CHAT_Text);
        }

        /// <summary>The letters that a row of the UI's renderers shows, blanks folded.</summary>
        public static string Letters(SpriteRenderer[] row)
        {
            var s = new StringBuilder();
            foreach (SpriteRenderer r in row)
                s.Append(r.enabled && r.gameObject.activeInHierarchy && r.sprite != null && r.sprite.name.Length == 1 ? r.sprite.name : " ");
            // Runs of blanks fold to one space, and the ends are trimmed. H, I, blank, blank, T
            // gives "HI T".
            return string.Join(" ", s.ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }

        static string Spawn(string[] w)
        {
            var go = new GameObject(w[1]);
            // The object stays inactive until the next frames, so fields can be set with "set"
            // before its Awake runs.
            go.SetActive(false);
            // The words from index 3 on are options. "at X Y" takes three words, and "under NAME"
            // takes two, so i-- keeps the step of 3 aligned. The object is placed and parented
            // before its components are added.
            for (int i = 3; i < w.Length; i += 3)
                if (w[i] == "at") go.transform.position = new Vector3(Number(w[i + 1]), Number(w[i + 2]), 0f);
                else if (w[i] == "under")
                {
                    go.transform.SetParent(Find(w[i + 1]).transform, false);
                    i--;
                }
            foreach (string name in w[2].Split(','))
                go.AddComponent(TypeNamed(name));
            // Under an object spawned since the last frames, it wakes with that object's tree, as a scene's
            // children do (after the parent's Awake, which may hide it).
            bool inSpawned = false;
            for (Transform t = go.transform.parent; t != null; t = t.parent) inSpawned |= pending.Contains(t.gameObject);
            // Setting its own flag does not wake it while its parent is inactive, so it wakes with
            // that tree.
            if (inSpawned) go.SetActive(true);
            else pending.Add(go);
            return "";
        }

        static string Set(string path, string text)
        {
            (object target, FieldInfo field) = Field(path);
            // A layer by its name in the stand-in's table, or by number.
            bool layerName = field.Name == "layer" && !char.IsDigit(text[0]);
            field.SetValue(target, layerName ? LayerMask.NameToLayer(text) : Value(field.FieldType, text));
            return "";
        }

        static string Call(string path, string[] args)
        {
            // The path has the form OBJECT.COMPONENT.METHOD.
            string[] p = path.Split('.');
            object c = ComponentOf(Find(p[0]), p[1]);
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == p[2] && x.GetParameters().Count(a => !a.HasDefaultValue) <= args.Length && x.GetParameters().Length >= args.Length);
            ParameterInfo[] ps = m.GetParameters();
            object[] values = ps.Select((a, i) => i < args.Length ? Value(a.ParameterType, args[i]) : a.DefaultValue).ToArray();
            object result = m.Invoke(c, values);
            // A coroutine is started on the component, and it prints nothing.
            if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            return result == null || result is IEnumerator ? "" : result + "\n";
        }

        static string Show(string path)
        {
            string[] p = path.Split('.');
            // OBJECT.COMPONENT lists every public field. A longer path shows one field. A bare
            // name shows the object itself.
            if (p.Length == 2)
            {
                object c = ComponentOf(Find(p[0]), p[1]);
                return string.Concat(c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                    .Select(f => path + "." + f.Name + " = " + Text(f.GetValue(c)) + "\n"));
            }
            if (p.Length > 2)
            {
                (object target, FieldInfo field) = Field(path);
                return path + " = " + Text(field.GetValue(target)) + "\n";
            }
            GameObject go = Find(path);
            return go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " layer " + go.layer
                + " [" + string.Join(", ", go.GetComponents<Component>().Select(c => c.GetType().Name)) + "]\n";
        }

        /// <summary>
        /// Lists print item by item. Engine objects print by name, or "null" once destroyed. A mask
        /// prints its bits.
        /// </summary>
        static string Text(object value) => value is IEnumerable list && !(value is string)
            ? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]"
            : value is Object o ? (o ? o.name : "null") : value is LayerMask mask ? mask.value.ToString() : value?.ToString() ?? "null";

        static (object, FieldInfo) Field(string path)
        {
            string[] p = path.Split('.');
            object target = ComponentOf(Find(p[0]), p[1]);
            FieldInfo f = null;
            for (int i = 2; i < p.Length; i++)
            {
                // Each later part is read from the value of the field before it: Obj.Comp.a.b
                // reads a, then looks up b on a's value.
                if (i > 2) target = f.GetValue(target);
                f = Member(target.GetType(), p[i]);
            }
            return (target, f);
        }

        static FieldInfo Member(Type t, string name)
        {
            // Fields are searched up the base classes, private ones included. DeclaredOnly alone
            // would not see a base class's private field.
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return f;
            }
            throw new ArgumentException("no field " + name);
        }

        /// <summary>
        /// "GameObject" names the object itself. Otherwise the component is matched by the short
        /// name of its class.
        /// </summary>
        static object ComponentOf(GameObject go, string type) => type == "GameObject" ? go :
            go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == type) ?? throw new ArgumentException(go.name + " has no " + type);

        // The object of that name, an active one first (prefabs' parts and objects spawned since the last frames
        // are inactive).
        static GameObject Find(string name) =>
            Engine.Objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault()
                ?? throw new ArgumentException("no object " + name);

        static Type TypeNamed(string name) =>
            GAME.GetType(name) ?? ENGINE.GetTypes().FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException("no class " + name);

        /// <summary>
        /// The invariant culture means a '.' always marks the decimal point, whatever the machine's
        /// locale.
        /// </summary>
        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        static object Value(Type type, string text)
        {
            // A list or an array: its items, separated by spaces.
            Type item = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (item != null)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                // Items are separated by spaces, so an item, such as a vector, must not contain
                // one.
                foreach (string w in text.Split(' ', StringSplitOptions.RemoveEmptyEntries)) list.Add(Value(item, w));
                if (!type.IsArray) return list;
                Array array = Array.CreateInstance(item, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            // Art that no file holds: a blank sprite of that name.
            if (type == typeof(Sprite)) return Sprite.Blank(text);
            // A material by its Resources path, the asset that Resources.Load gives too.
            if (type == typeof(Material)) return Resources.Load<Material>(text);
            // "@NAME" refers to an object by name, or to its component of the field's type.
            if (text.StartsWith("@"))
            {
                GameObject go = Find(text.Substring(1));
                return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            }
            if (type.IsEnum) return Enum.Parse(type, text);
            // A layer mask: a number, or the stand-in's layer names.
            if (type == typeof(LayerMask))
                return (LayerMask)(int.TryParse(text, out int mask) ? mask : LayerMask.GetMask(text.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
            // Set joins the words with single spaces, so runs of spaces inside a string value fold
            // to one.
            if (type == typeof(string)) return text;
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                // "3,4" gives (3, 4, 0), which becomes (3, 4) for a Vector2.
                float[] v = text.Split(',').Select(Number).ToArray();
                var vector = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
                return type == typeof(Vector3) ? vector : (object)(Vector2)vector;
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
