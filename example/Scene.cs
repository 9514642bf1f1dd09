// The host's part: builds in code the scene that Unity would load from the editor's scene file.
// Plain boxes stand for the art; prefabs are kept under an inactive "Prefabs" object.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    static Transform prefabs;

    public static void Build()
    {
        // GameManager is made first because Awake and OnEnable run in creation order after the
        // build, and MenuManager's Awake and the MainMenuScreen OnEnable it triggers both read
        // GameManager.Instance, which GameManager's Awake sets.
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        // Lane x positions, picked by PlayerScript's lane index 0 to 2; the player starts in lane
        // 1, at x 0.
        manager.lanePositions = new float[] { -3, 0, 3 };
        manager.gapBetweenCoins = 5;
        Make("ScriptDontDestory").AddComponent<ScriptDontDestory>();
        // Prefabs stay under this inactive object, so they never wake or run and GameObject.Find
        // skips them; Instantiate makes its copies at the root, where they are active.
        prefabs = Make("Prefabs").transform;
        prefabs.gameObject.SetActive(false);

        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        // bgm has length 0, which the host's AudioSource plays until it is stopped; BGM and
        // otherLoop start with no clip.
        sound.bgm = new AudioClip { name = "Music" };
        sound.BGM = Sound("BGM", null);
        sound.otherLoop = Sound("OtherLoop", null);
        SoundFxManager effects = Make("SoundFxManager").AddComponent<SoundFxManager>();
        // The coin sound plays for 0.3 seconds, so the screen shows "Coin playing" for about 18
        // frames at time scale 1.
        effects.coinCollectSound = Sound("CoinSound", new AudioClip { name = "Coin", length = 0.3f });
        effects.jumpSound = Sound("JumpSound", new AudioClip { name = "Jump", length = 0.5f });

        ObjectPoolingManager pools = Make("ObjectPoolingManager").AddComponent<ObjectPoolingManager>();
        // A coin is a 1 by 1 by 1 box; PlayerScript knows it by its Coin component, and its
        // Destroy child carries DestroyObstacle like the obstacles' children.
        GameObject coin = Box<Collider>(Make("Coin", prefabs), 1, 1, 1).gameObject;
        coin.AddComponent<Coin>();
        coin.AddComponent<CoinScript>();
        Make("Destroy", coin.transform).AddComponent<DestroyObstacle>();
        pools.coinPool = Pool("CoinPool", pools, coin);
        // Trains are 4 high, so the jetpack's height of 8 clears them: the player's box centre at
        // y 9 and the train's at y 2 are 7 apart, and 7·2 = 14 is not below 2 + 4.
        pools.redTrainPool = Pool("RedTrainPool", pools, Obstacle("RedTrain", 4, 20));
        pools.greenTrainPool = Pool("GreenTrainPool", pools, Obstacle("GreenTrain", 4, 20));
        pools.slantTrainPool = Pool("SlantTrainPool", pools, Obstacle("SlantTrain", 3, 20));
        pools.smallBarigadePool = Pool("SmallBarigadePool", pools, Obstacle("SmallBarigade", 1, 1));
        pools.largeBarigadePool = Pool("LargeBarigadePool", pools, Obstacle("LargeBarigade", 1.5f, 1));

        PlatformManager platforms = Make("PlatformManager").AddComponent<PlatformManager>();
        platforms.platform = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            platforms.platform[i] = Make("Platform" + (i + 1), prefabs);
            Make("Spwan Point", platforms.platform[i].transform, 0, 0, 300);
            Make("DestroyPoint", platforms.platform[i].transform, 0, 0, 300).AddComponent<DestroyPointOnPlatform>();
        }
        // Each lane's rows, from the block's start: . None, T Train, S SlantTrain, B Barigade.
        BlockManager blocks = Make("BlockManager").AddComponent<BlockManager>();
        blocks.firstBlock = Block("FirstBlock", "....", "....", "....");
        // Each string lists four rows for one lane: "TTT." in SideBlock's left lane is a train in
        // rows one to three and nothing in row four, while FirstBlock holds nothing at all.
        blocks.blockPrefabs = new[] { Block("SideBlock", "TTT.", "....", "B.S."), Block("MiddleBlock", ".S.B", "B...", "TT.."), Block("TrainBlock", "T..S", ".TT.", "...B") };
        blocks.testBlocks = new GameObject[0];
        PowerUpGenerator powers = Make("PowerUpGenerator").AddComponent<PowerUpGenerator>();
        // Each power-up's tag is its name, matching the tags PlayerPowerManager.OnTriggerEnter
        // checks and so the MagnetOff, DoubleCoinsOff and JetpackOff methods it invokes.
        powers.powerUps = new[] { PowerUp("Magnet"), PowerUp("DoubleCoins"), PowerUp("Jetpack") };

        GameObject player = Make("Player");
        PlayerScript runner = player.AddComponent<PlayerScript>();
        // The player's own box, 2 high, standing on y 0, where the host's controller counts as
        // grounded.
        runner.controller = Box<CharacterController>(player, 1, 2, 1);
        player.AddComponent<PlayerPowerManager>();
        player.AddComponent<PlayerAnimationController>();
        // PlayerScript uses the stored PlayerSelect as an index into this array, so only 0 and 1
        // pick a character.
        runner.characters = new[] { Model("Character1", player.transform), Model("Character2", player.transform) };
        runner.unicornFBX = Model("Unicorn", player.transform);
        runner.unicornFBX.SetActive(false);
        // As a child of the player it belongs to the player's tree in the host's trigger test: a
        // coin inside this wide 8 by 4 by 10 box is sent OnTriggerEnter, while the collector's own
        // message reaches no script.
        Box<Collider>(Make("CoinCollector", player.transform), 8, 4, 10).gameObject.tag = "CoinCollector";
        AnimParticleScript particle = player.AddComponent<AnimParticleScript>();
        particle.particleObj = Make("Particle", player.transform);
        particle.particleObj.SetActive(false);

        // Tagged MainCamera so that Camera.main finds it; it starts 5 up and 8 behind the player's
        // start.
        GameObject camera = Make("MainCamera", null, 0, 5, -8);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollowScript>().target = player.transform;

        Transform canvas = Make("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();
        // Each menu starts inactive; MenuManager shows one at a time by its state.
        MainMenuScreen main = Menu<MainMenuScreen>("MainMenu", canvas, GameManager.GameState.MainMenu);
        // Left blank: MainMenuScreen.OnEnable fills both from the stored stats.
        main.unicornPurchaseNo = Label("UnicornPowers", main.transform, "");
        main.lifeTimecoins = new[] { Label("LifetimeCoins", main.transform, "") };

        Character_Selection selection = Menu<Character_Selection>("CharacterSelection", canvas, GameManager.GameState.CharacterSelection);
        selection.playerSelect = new[] { Model("Preview1", selection.transform), Model("Preview2", selection.transform) };
        selection.selectBtn = Label("SelectButton", selection.transform, "Select").gameObject;
        selection.coinBtn = Make("CoinButton", selection.transform);
        selection.coinBtn.SetActive(false);
        selection.charcCoinText = Label("Price", selection.coinBtn.transform, "");
        selection.notEnoughCoin = Label("NotEnoughCoins", selection.transform, "Not enough coins").gameObject;
        selection.notEnoughCoin.SetActive(false);
        selection.coinText = Label("Coins", selection.transform, "");
        selection.character1Cost = 500;
        selection.character2Cost = 1000;

        HudController hud = Menu<HudController>("HUD", canvas, GameManager.GameState.HUDController);
        GamePlayGUI gui = hud.gameObject.AddComponent<GamePlayGUI>();
        gui.scoreText = Label("Score", hud.transform, "0");
        gui.coinText = Label("Coins", hud.transform, "0");
        gui.highScoreText = Label("HighScoreBanner", hud.transform, "New high score!").gameObject;
        gui.highScoreText.SetActive(false);
        // PlayerPowerManager drains this bar's fillAmount during the unicorn run; the screen
        // prints it as "fill 0.50" and so on.
        hud.doubleTapPowerBar = Make("PowerBar", hud.transform).AddComponent<Image>();

        // The popup is not one of MenuManager's menus: HudController.DoubleTap and
        // MainMenuScreen.DoubleTapButton show it with SetActive, through the one object given to
        // both below.
        DoubleTapPowerController popUp = Make("DoubleTapPopUp", canvas).AddComponent<DoubleTapPowerController>();
        popUp.gameObject.SetActive(false);
        popUp.doubletapPowerCost = 300;
        popUp.coinsText = Label("PopUpCoins", popUp.transform, "");
        popUp.doublePowerText = Label("PopUpPowers", popUp.transform, "");
        popUp.notEnoghCoins = Label("PopUpNotEnoughCoins", popUp.transform, "Not enough coins").gameObject;
        popUp.notEnoghCoins.SetActive(false);
        popUp.coinBtn = Label("BuyButton", popUp.transform, "Buy for 300").gameObject;
        main.doubleTapPopUp = hud.doubleTapPopUp = popUp.gameObject;

        GameOverPopupScript gameOver = Menu<GameOverPopupScript>("GameOver", canvas, GameManager.GameState.GameOver);
        gameOver.scoreText = Make("GameOverScore", gameOver.transform).AddComponent<TextMesh>();
        Button("RestartButton", gameOver, "RestartButtonClicked");
        Button("MainMenuButton", gameOver, "MainMenuButtonClicked");

        GamePlayManager gamePlay = Make("GamePlayManager").AddComponent<GamePlayManager>();
        gamePlay.mainCanvas = canvas.gameObject;
        gamePlay.mainCamera = camera;
        gamePlay.player = player;

        MenuManager menus = Make("MenuManager").AddComponent<MenuManager>();
        // PushMenu takes the first menu with the wanted state, so each state has exactly one menu
        // here; Store is a plain BaseMenu.
        menus.menus = new[] { main, selection, hud, gameOver, Menu<BaseMenu>("Store", canvas, GameManager.GameState.STORE),
            Menu<ExitPopUp>("ExitPopUp", canvas, GameManager.GameState.ExitPopUp) };

        Make("Cow", null, 12, 0, 400).AddComponent<CowTranslate>();
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent, or world
    /// values when there is no parent.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    // A box standing on the object's ground.
    static T Box<T>(GameObject owner, float width, float height, float length) where T : Collider
    {
        T box = owner.AddComponent<T>();
        box.size = new Vector3(width, height, length);
        // The centre is half the height up, so a box of height 2 spans y 0 to 2 above the object's
        // position.
        box.center = new Vector3(0, height / 2, 0);
        return box;
    }

    static GameObject Model(string name, Transform parent)
    {
        GameObject model = Make(name, parent);
        model.AddComponent<Animation>();
        return model;
    }

    static AudioSource Sound(string name, AudioClip clip)
    {
        AudioSource source = Make(name).AddComponent<AudioSource>();
        source.clip = clip;
        return source;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Made inactive before the script is added, so the menu wakes only when MenuManager first
    /// shows it.
    /// </summary>
    static T Menu<T>(string name, Transform canvas, GameManager.GameState state) where T : BaseMenu
    {
        GameObject menu = Make(name, canvas);
        menu.SetActive(false);
        T script = menu.AddComponent<T>();
        script.state = state;
        return script;
    }

    static void Button(string name, MonoBehaviour script, string method)
    {
        MyButtonScript button = Make(name, script.transform).AddComponent<MyButtonScript>();
        button.scriptToCall = script;
        button.methodToInvoke = method;
    }

    static ObjectPooling Pool(string name, ObjectPoolingManager manager, GameObject prefab)
    {
        ObjectPooling pool = Make(name, manager.transform).AddComponent<ObjectPooling>();
        pool.objectToPool = new[] { prefab };
        return pool;
    }

    /// <summary>
    /// Obstacles are 2 wide and lanes 3 apart, so a player in the next lane misses: 3·2 = 6 is not
    /// below 1 + 2.
    /// </summary>
    static GameObject Obstacle(string name, float height, float length)
    {
        GameObject obstacle = Box<Collider>(Make(name, prefabs), 2, height, length).gameObject;
        obstacle.tag = "Obstacle";
        Make("Destroy", obstacle.transform).AddComponent<DestroyObstacle>();
        return obstacle;
    }

    static GameObject PowerUp(string tag)
    {
        GameObject power = Box<Collider>(Make(tag, prefabs), 1, 1, 1).gameObject;
        power.tag = tag;
        Make("Destroy", power.transform).AddComponent<DestroyPowerUp>();
        return power;
    }

    static GameObject Block(string name, string left, string center, string right)
    {
        BlockScript block = Make(name, prefabs).AddComponent<BlockScript>();
        block.leftLaneItem = Items(left);
        block.centerLaneItem = Items(center);
        block.rightLaneItem = Items(right);
        block.gameObject.AddComponent<GenerateCoinsInBlock>();
        return block.gameObject;
    }

    /// <summary>
    /// Each character's place in ".TSB" is its ItemType: '.' None 0, 'T' Train 1, 'S' SlantTrain 2,
    /// 'B' Barigade 3; any other character gives -1, which names no ItemType.
    /// </summary>
    static ItemType[] Items(string rows) => rows.Select(row => (ItemType)".TSB".IndexOf(row)).ToArray();
}
