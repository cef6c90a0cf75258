/*
 * Drives the game through command lines passed to Program.Execute ("run" advances time in seconds,
 * "call" invokes a method on a named object, "down"/"move"/"up" feed a touch, "key" presses a
 * key). The tests then check scene objects, PlayerPrefs and the Debug log. Start boots the "game"
 * program into attract mode, and Round goes on to begin a round with the guide already marked as
 * seen. The lookups below search the scene on every access, so they keep working after a scene
 * reload.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game, started as the example starts it (scene 0 loads scene 1) and driven by its lines.</summary>
public class GameTests : EngineTest
{
    /// <summary>
    /// Lines run strictly in order, so a "call" placed after a "run" sees the state that the
    /// elapsed time produced.
    /// </summary>
    static void Run(params string[] lines) { foreach (string l in lines) Program.Execute(l); }
    /// <summary>
    /// The search runs again on every access, so after PlayAgain reloads the scene this returns the
    /// new controller, not the destroyed one.
    /// </summary>
    static SceneController Scene { get { return Object.FindObjectOfType<SceneController>(); } }
    /// <summary>
    /// Passing true includes inactive objects, so the pool is found even while its GameObject is
    /// switched off.
    /// </summary>
    static EnemyPool Pool { get { return Object.FindObjectOfType<EnemyPool>(true); } }
    static GameObject Player { get { return Scene.Player; } }
    /// <summary>
    /// Searches inactive Text objects too. First throws if no label has that name, so the named
    /// label must exist even when its panel is hidden.
    /// </summary>
    static string Text(string name) { return Object.FindObjectsOfType<Text>(true).First(t => t.name == name).text; }
    /// <summary>
    /// Substring match against every captured log line; any one match is enough.
    /// </summary>
    static bool Logged(string part) { return Debug.Lines.Any(l => l.Contains(part)); }

    /// <summary>The attract mode is up after the first second.</summary>
    static void Start() { Program.Start("game"); Run("run 1"); }

    /// <summary>A returning player's round: the guide was seen before, Play starts at once.</summary>
    static void Round()
    {
        // Start has already run one second, so attract mode is up before the guide flag is set.
        Start();
        // Setting the "guide" key first is what makes Play skip the guide; CloseGuide writes the
        // same value when a new player closes it.
        PlayerPrefs.SetString("guide", "guided");
        // The extra 1.1 seconds takes the round past its start delay; the Play test sees isPLay
        // become true after this same wait.
        Run("call GameController Play", "run 1.1");
    }

    /// <summary>
    /// Shifts the enemy 100 units along x; the tests use this to make it fall, and it is back in
    /// the pool 0.1 seconds later.
    /// </summary>
    static void Drop(GameObject enemy) { enemy.transform.position += new Vector3(100, 0, 0); }

    /// <summary>
    /// Checks attract mode: twelve labelled enemies, a camera following one of them, and a refill
    /// of the pool once a single enemy is left.
    /// </summary>
    [Fact]
    public void AttractModeShowsLabelledEnemiesFollowsOneAndRespawnsWhenOneIsLeft()
    {
        // After 0.1 seconds the game is already in demo mode with the player hidden.
        Program.Start("game");
        Run("run 0.1");
        Assert.True(Scene.isDemo);
        Assert.False(Player.activeSelf);
        Assert.Equal(12, Scene.GetComponentInChildren<GameManager>().enemyParent.transform.childCount);
        EnemyName[] labels = Object.FindObjectsOfType<EnemyName>();
        Assert.Equal(12, labels.Length);
        // Each label's grandchild Image must carry a sprite whose name starts with "flag_".
        Assert.All(labels, l => Assert.StartsWith("flag_", l.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite.name));
        Vector3 cam = Camera.main.transform.position;
        // The camera sits at the followed enemy's position minus (-5, 7, -4). For example, an
        // enemy at (0,0,0) puts the camera at (5,-7,4), within 0.2 units.
        Assert.Contains(Pool.listUsed, e => (e.transform.position + new Vector3(-5, 7, -4) - cam).magnitude < 0.2f);

        // Skip(1) keeps one enemy in play. The loop then polls in 0.1 second steps for up to 5
        // seconds until the count rises above one.
        foreach (GameObject enemy in Pool.listUsed.Skip(1).ToArray()) Pool.ReturnEnemy(enemy);
        for (float waited = 0; Pool.listUsed.Count <= 1 && waited < 5; waited += 0.1f) Run("run 0.1");
        Assert.Equal(12, Pool.listUsed.Count);
        // Swapping the followed enemies out must not log anything that names CameraController.
        Assert.DoesNotContain(Debug.Lines, l => l.Contains("CameraController"));
    }

    [Fact]
    public void PlayShowsTheGuideFirstThenARoundWithCountsAndTheSkillBarFilling()
    {
        Start();
        Run("call GameController Play");
        // GameObject.Find returns only active objects, so this finding "Guide" already shows the
        // guide is up; the game stays in demo mode until the guide closes.
        Assert.True(GameObject.Find("Guide").activeSelf);
        Assert.True(Scene.isDemo);
        Run("call GameController CloseGuide");
        Assert.Equal("guided", PlayerPrefs.GetString("guide"));
        Assert.True(Player.activeSelf);
        Assert.False(Scene.isDemo);
        // "13" is the twelve pooled enemies plus the player; with the pool empty the same label
        // reads "1".
        Assert.Equal("13", Text("TextPeople"));
        Assert.Equal("0", Text("TextKill"));
        Assert.Equal(12, Pool.listUsed.Count);
        Run("run 1.1");
        Assert.True(Scene.isPLay);
        Run("run 5");
        // The skill bar is about half full after five seconds of the round; the skill test sees it
        // reach exactly 1 after ten seconds plus a margin.
        Assert.InRange(GameObject.Find("TimeBar").GetComponent<Image>().fillAmount, 0.45f, 0.55f);
    }

    [Fact]
    public void OneFingerDragTurnsThePlayerWhoRunsForward()
    {
        Round();
        // A 200 px drag to the right turns the player to a yaw of 90 degrees, facing +x.
        Run("down 0 500 500", "move 0 600 500", "move 0 700 500", "up 0");
        Assert.InRange(Player.transform.eulerAngles.y, 89f, 91f);
        float x = Player.transform.position.x;
        Run("run 0.5");
        // Half a second of running covers 0.8 to 1 units along x, which is roughly 1.6 to 2 units
        // per second.
        Assert.InRange(Player.transform.position.x - x, 0.8f, 1f);
    }

    [Fact]
    public void EnemiesWanderBoostAndOnFallingGoBackToThePoolAndCreditTheirHitter()
    {
        Round();
        GameObject enemy = Pool.listUsed[0];
        Vector3 start = enemy.transform.position;
        var movement = enemy.GetComponent<EnemyMovement>();
        // With only 0.05 left on the enemy's skill timer, the 0.1 second step fires its boost. The
        // timer is then reset to about 10, minus the part of the step that comes after the reset.
        movement.lastTimeActiveSkill = 0.05f;
        Run("run 0.1");
        Assert.NotEqual(start, enemy.transform.position);
        Assert.True(enemy.GetComponent<Infomation>().IsTimerRunning);
        Assert.InRange(movement.lastTimeActiveSkill, 9.8f, 10f);

        // Alone with the player, a cat out of boost that touches it is knocked away; falling off
        // then credits the player.
        enemy = Pool.listUsed.Skip(1).First(e => !e.GetComponent<Infomation>().IsTimerRunning);
        foreach (GameObject other in Pool.listUsed.Where(e => e != enemy).ToArray()) Pool.ReturnEnemy(other);
        // A timer of 10 keeps this enemy from boosting during the contact step.
        enemy.GetComponent<EnemyMovement>().lastTimeActiveSkill = 10;
        // Places the enemy 0.5 units behind the player on z, close enough to touch it.
        enemy.transform.position = Player.transform.position - new Vector3(0, 0, 0.5f);
        Run("run 0.1");
        Vector3 push = enemy.GetComponent<Rigidbody>().velocity;
        // The knockback speed is about 2, and its direction points away from the player to within
        // a dot product of 0.8.
        Assert.InRange(push.magnitude, 1.8f, 2.1f);
        Assert.True(Vector3.Dot(push.normalized, (enemy.transform.position - Player.transform.position).normalized) > 0.8f);
        var info = Player.GetComponent<Infomation>();
        int hits = info.HitCount;
        // Each credited hit is expected to add 0.25 to BodyGrowth.
        float growth = info.BodyGrowth + 0.25f;
        Drop(enemy);
        Run("run 0.1");
        Assert.False(enemy.activeSelf);
        Assert.Same(Pool.transform, enemy.transform.parent);
        // The fallen enemy was the only one left, so the pool's used list is now empty and the
        // people counter shows only the player.
        Assert.Empty(Pool.listUsed);
        Assert.Equal("1", Text("TextPeople"));
        Assert.Equal(hits + 1, info.HitCount);
        Assert.Equal(growth, info.BodyGrowth);
        Run("run 0.5");
        // Scale is 1 + (growth / 0.25) × 3 / 12. For example, BodyGrowth 0.25 gives 1 + 1 × 3/12 =
        // 1.25 after the half second of easing.
        Assert.Equal(1 + growth / 0.25f * 3 / 12, Player.transform.localScale.x, 3);
    }

    [Fact]
    public void ACatWithSeveralKillsShowsOneVariant()
    {
        Start();
        // Twelve seconds of attract mode is enough for at least one cat to score more than one
        // hit.
        Run("run 12");
        Assert.Contains(Object.FindObjectsOfType<Infomation>(true), i => i.HitCount > 1);
        // Whatever the hit count, a cat's VariantRoot never has more than one active child.
        Assert.All(Object.FindObjectsOfType<Infomation>(true), i => Assert.True(i.VariantRoot.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf) <= 1));
    }

    [Fact]
    public void ActiveSkillBoostsOnlyWhenTheBarIsFull()
    {
        Round();
        var info = Player.GetComponent<Infomation>();
        // Five seconds in, the bar is not full, so ActiveSkill is refused and no boost timer
        // starts.
        Run("run 5", "call GameController ActiveSkill");
        Assert.False(info.IsTimerRunning);
        // After 10.1 seconds in total the bar is full; using the skill then sets TargetSpeed to 8,
        // logs the one-shot sound and empties the bar.
        Run("run 5.1");
        Assert.Equal(1f, GameObject.Find("TimeBar").GetComponent<Image>().fillAmount);
        Run("call GameController ActiveSkill");
        Assert.True(info.IsTimerRunning);
        Assert.Equal(8f, info.TargetSpeed);
        Assert.True(Logged("one-shot skill"));
        Assert.InRange(GameObject.Find("TimeBar").GetComponent<Image>().fillAmount, 0f, 0.01f);
    }

    [Fact]
    public void TheLastEnemyGoneGivesTheWinScreenWithRankOneAndTheKills()
    {
        Round();
        // Every enemy falls, so nobody is credited: the rank is #1 and the kill count stays 0.
        foreach (GameObject enemy in Pool.listUsed.ToArray()) Drop(enemy);
        Run("run 0.1");
        Assert.True(Scene.isWin);
        Assert.Equal("#1", Text("TextTop"));
        Assert.Equal("0", Text("TextKillEnd"));
        // The player's fifth child is switched on in the win state.
        Assert.True(Player.transform.GetChild(4).gameObject.activeSelf);
        Assert.True(Logged("Player_top_win"));
    }

    [Fact]
    public void GameOverShowsTheLoseScreenRankedBehindTheEnemiesLeft()
    {
        Round();
        // Dropping three of twelve leaves nine enemies, so GameOver ranks the player #10, behind
        // all nine.
        foreach (GameObject enemy in Pool.listUsed.Take(3).ToArray()) Drop(enemy);
        Run("run 0.1", "call GameController GameOver");
        Assert.True(GameObject.Find("UiGameEnd").activeSelf);
        // Find returns null for inactive objects, so this shows the gameplay UI has been hidden.
        Assert.Null(GameObject.Find("UiGamePlay"));
        Assert.Equal("#10", Text("TextTop"));
        Assert.Equal("0", Text("TextKillEnd"));
    }

    [Fact]
    public void PlayAgainReloadsTheGameSceneAndStartsARoundAtOnce()
    {
        Round();
        SceneController old = Scene;
        Run("call GameController GameOver", "call GameController PlayAgain", "run 0.1");
        // Unity's overloaded == treats a destroyed object as null; Assert.Null would compare only
        // the reference, which is why == is used here.
        Assert.True(old == null);
        // After the reload the round starts directly, with no demo and no guide.
        Assert.False(Scene.isDemo);
        Assert.True(Player.activeSelf);
        Assert.True(GameObject.Find("UiGamePlay").activeSelf);
        Assert.Equal(12, Pool.listUsed.Count);
        Run("down 0 500 500", "move 0 600 500", "move 0 700 500", "up 0");
        Assert.InRange(Player.transform.eulerAngles.y, 89f, 91f);
    }

    [Fact]
    public void NextAndPreviousCycleTheCatSkinAndPlaySavesIt()
    {
        Start();
        // Going back from the first skin wraps around to 4/4. Two steps forward then give 1/4 and
        // 2/4.
        Run("call GameController PreviousSkin");
        Assert.Equal("4/4", Text("TextSkin"));
        Run("call GameController NextSkin", "call GameController NextSkin");
        Assert.Equal("2/4", Text("TextSkin"));
        // Shown index 2 uses material "Cat1", and Play saves it as player_skin 1, so the saved
        // value is zero-based.
        Assert.Equal("Cat1", Camera.main.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.name);
        Run("call GameController Play", "call GameController CloseGuide", "run 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("player_skin"));
        Assert.Equal("Cat1", Player.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.name);
    }

    [Fact]
    public void ShopUnlocksWithEnoughCoinsTogglesEquipSavesAndDressesTheCatsOnClose()
    {
        Start();
        Run("call GameController OpenShop", "call Item1 btnItemClicked");
        // The previewed hat is looked up under SkinObj first, falling back to any object named
        // "Hat".
        Assert.Equal("Hat1", GameObject.Find("SkinObj/Hat")?.GetComponent<MeshRenderer>().sharedMaterial.name
            ?? GameObject.Find("Hat").GetComponent<MeshRenderer>().sharedMaterial.name);
        Assert.NotNull(GameObject.Find("BtnUnlock"));
        // With 0 coins the unlock is refused, a message is logged and the balance is unchanged.
        Run("call Shop UnlockSkin");
        Assert.True(Logged("Sorry, you do not have enough coin!"));
        Assert.Equal(0, PlayerPrefs.GetInt("key_coin"));

        PlayerPrefs.SetInt("key_coin", 26);
        // The shop is closed and reopened so that it reads the new balance; the two unlocks bring
        // 26 coins down to 1.
        Run("call GameController CloseShop", "call GameController OpenShop", "call Item0#2 btnItemClicked", "call Shop UnlockSkin", "call Item1 btnItemClicked", "call Shop UnlockSkin");
        Assert.Equal(1, PlayerPrefs.GetInt("key_coin"));
        Assert.Equal("1", Text("Coin"));
        // The shop state is stored as JSON under "skin_stage" and read back with LitJson.
        var skin = LitJson.JsonMapper.ToObject<ShopController.SkinObject>(PlayerPrefs.GetString("skin_stage"));
        Assert.Equal(new[] { 1 }, skin.listSkinComponent[0].listBought);
        Assert.True(skin.listSkinComponent[0].isUse);
        // Clicking the equipped item again takes it off; the next click puts it back on before the
        // shop closes.
        Run("call Item1 btnItemClicked");
        Assert.False(LitJson.JsonMapper.ToObject<ShopController.SkinObject>(PlayerPrefs.GetString("skin_stage")).listSkinComponent[0].isUse);
        Run("call Item1 btnItemClicked", "call GameController CloseShop");

        // Both the menu cat's accessory group and the player's head group must end up with exactly
        // Hat1 and Nose0 active, in child order.
        Transform menu = Camera.main.transform.GetChild(0).GetChild(0).GetChild(0), head = Player.transform.GetChild(2).GetChild(0);
        foreach (Transform group in new[] { menu, head })
            Assert.Equal(new[] { "Hat1", "Nose0" }, group.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<MeshRenderer>().sharedMaterial.name));
    }

    [Fact]
    public void SavedAccessoriesDressTheMenuCatAtSetupAndTheShopOpensWithThem()
    {
        Program.Start("game");
        // Saved state: hat index 2 bought and in use, nothing bought for the other two groups.
        PlayerPrefs.SetString("skin_stage", "{\"listSkinComponent\":[{\"name\":\"Hat\",\"listSkin\":[0,1,2],\"listBought\":[2],\"isUse\":true,\"indexDefault\":2},"
            + "{\"name\":\"Sraf\",\"listSkin\":[0,1,2],\"listBought\":[],\"isUse\":false,\"indexDefault\":-1},{\"name\":\"Nose\",\"listSkin\":[0,1,2],\"listBought\":[],\"isUse\":false,\"indexDefault\":-1}]}");
        Run("run 1");
        Assert.Equal("Hat2", Camera.main.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.name);
        // The log is cleared under the same lock that guards it, so the check below only sees what
        // opening the shop logs.
        lock (Debug.Lines) Debug.Lines.Clear();
        Run("call GameController OpenShop");
        Assert.DoesNotContain(Debug.Lines, l => l.Contains("Exception"));
        Assert.Equal("Hat2", GameObject.Find("Hat").GetComponent<MeshRenderer>().sharedMaterial.name);
    }

    [Fact]
    public void MoreCoinsDialogOpensInTheShopAndTheRewardCountsUpTenToNineteenCoins()
    {
        Start();
        Run("call GameController OpenShop", "call GameController ShowDialogMoreCoin");
        Assert.True(GameObject.Find("DialogMoreCoin").activeSelf);
        // The reward counts up over one second to between 10 and 19 coins, starting from 0, and
        // the label follows the stored value.
        Run("call GameController GetReward", "run 1");
        Assert.InRange(PlayerPrefs.GetInt("key_coin"), 10, 19);
        Assert.Equal(PlayerPrefs.GetInt("key_coin").ToString(), Text("Coin"));
        Run("call GameController CancelReward");
        // Cancelling hides the dialog, and Find does not return inactive objects.
        Assert.Null(GameObject.Find("DialogMoreCoin"));
    }

    [Fact]
    public void SettingsPanelOpensAndClosesAndMusicAndSoundToggleTheirSpritesAndMute()
    {
        Start();
        // Two presses fire the panel's "active" and then its "disactive" animator triggers, in
        // that order.
        Run("call GameController btnSetting", "call GameController btnSetting");
        Assert.Equal(new[] { "active", "disactive" }, GameObject.Find("SettingPanel").GetComponent<Animator>().triggerHistory);
        Run("call GameController MusicController false", "call GameController SoundController false");
        Assert.Equal("music_off", GameObject.Find("BtnMusic").GetComponent<Image>().sprite.name);
        Assert.Equal("sound_off", GameObject.Find("BtnSound").GetComponent<Image>().sprite.name);
        PlayerPrefs.SetString("guide", "guided");
        // With sound off, the skill used with a full bar after 11 seconds logs no one-shot, and
        // the music does not play during the round.
        Run("call GameController Play", "call GameController ActiveSkill", "run 11", "call GameController ActiveSkill");
        Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.False(Logged("one-shot"));
        // Passing false a second time shows music_on again, so each call flips the setting
        // whatever argument it gets.
        Run("call GameController MusicController false");
        Assert.Equal("music_on", GameObject.Find("BtnMusic").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void BackTwiceQuitsInAttractModeButNotDuringPlay()
    {
        Round();
        // During a round, Escape does not show the quit prompt.
        Run("key Escape");
        Assert.False(Logged("Press back again to quit"));
        // A fresh start puts the game in attract mode, where the first Escape only prompts and a
        // second one 0.1 seconds later requests quit.
        Program.Start("game");
        Run("run 1", "key Escape");
        Assert.True(Logged("Press back again to quit"));
        Assert.False(Application.quitRequested);
        Run("run 0.1", "key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PlayerLabelShowsTheSavedNameAndAFlagAbovethePlayer()
    {
        Start();
        PlayerPrefs.SetString("player_name", "Tom");
        Run("call GameController Play", "call GameController CloseGuide", "run 0.1");
        Transform label = GameObject.Find("PlayerName").transform.GetChild(0);
        Assert.Equal("Tom", label.GetComponent<Text>().text);
        Assert.StartsWith("flag_", label.GetChild(0).GetComponent<Image>().sprite.name);
        // The label's position is the screen projection of a point 0.5 units above the player.
        Assert.Equal(Camera.main.WorldToScreenPoint(Player.transform.position + new Vector3(0, 0.5f, 0)), label.position);
    }

    [Fact]
    public void SpawnPointsAndNamesAreUniqueInEveryRound()
    {
        Round();
        // Checks two rounds in a row, with PlayAgain between them, and each must have twelve
        // distinct spawn positions and twelve distinct names.
        for (int round = 0; round < 2; round++)
        {
            Assert.Equal(12, Pool.listUsed.Select(e => e.transform.position).Distinct().Count());
            Assert.Equal(12, Object.FindObjectsOfType<EnemyName>().Select(l => l.transform.GetChild(0).GetComponent<Text>().text).Distinct().Count());
            Run("call GameController PlayAgain", "run 0.1");
        }
    }
}
