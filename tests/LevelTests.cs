/*
 * Tests the level scene's scripts by building only the objects their fields point at, setting
 * PlayerPrefs as a saved game would hold them, and driving Start, Update and OnCollisionEnter
 * through SendMessage as the engine does. The Scene base constructor runs before each test,
 * clearing prefs, held keys and the requested scene and setting Time.deltaTime to 0.1, so ten
 * frames make one second unless a test sets its own frame time. Facings are checked by rotating
 * Vector3.forward: a turn of a degrees about y gives (sin a, 0, cos a), so (-1, 0, 0) is a quarter
 * turn to -x.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the base reset runs before every case here.
/// </summary>
public class LevelTests : Scene
{
    /// <summary>
    /// The "level" pref is not set here, so a test that needs a level sets it first; otherwise
    /// GetInt returns 0. Only trap1 and trap2 start hidden, which lets the touch test see them
    /// appear.
    /// </summary>
    static l2 Level(){
        l2 level = Make<l2>();
        level.player = new GameObject();
        level.cam = new GameObject();
        level.trap1 = Hidden();
        level.trap2 = Hidden();
        level.trap3 = new GameObject();
        level.trap4 = new GameObject();
        level.trap5 = new GameObject();
        return level;
    }

    /// <summary>
    /// Each row is a level number and its expected spawn: level 2 is the only row with y 18 and z
    /// 386, and the x values grow more negative from level 2 to level 8.
    /// </summary>
    [Theory]
    [InlineData(2, -112, 18, 386)]
    [InlineData(3, -366, 15, 390)]
    [InlineData(4, -586, 15, 390)]
    [InlineData(5, -814, 15, 390)]
    [InlineData(6, -1026, 15, 390)]
    [InlineData(7, -1390, 15, 390)]
    [InlineData(8, -1739, 15, 390)]
    public void L2_start_puts_the_player_at_its_level_spawn_facing_minus_x(int number, float x, float y, float z){
        // Set before Start runs, because the test expects Start to pick the spawn from this pref.
        PlayerPrefs.SetInt("level", number);
        l2 level = Level();
        level.gameObject.SendMessage("Start");
        At(level.player.transform.position, x, y, z);
        // Both the player and the camera are expected to face -x once Start has run.
        At(level.player.transform.rotation * Vector3.forward, -1, 0, 0);
        At(level.cam.transform.rotation * Vector3.forward, -1, 0, 0);
    }

    [Fact]
    public void L2_start_leaves_level_1_where_the_scene_put_it(){
        PlayerPrefs.SetInt("level", 1);
        l2 level = Level();
        level.player.transform.position = new Vector3(1, 2, 3);
        level.gameObject.SendMessage("Start");
        // Level 1 keeps the position set just above and an unturned rotation, so forward stays (0,
        // 0, 1).
        At(level.player.transform.position, 1, 2, 3);
        At(level.player.transform.rotation * Vector3.forward, 0, 0, 1);
    }

    [Fact]
    public void L2_traps_swing_in_opposite_pairs_between_380_and_411(){
        l2 level = Level();
        GameObject[] traps = { level.trap1, level.trap2, level.trap3, level.trap4, level.trap5 };
        // All five traps start at the same z, so each later position reads as an offset from 395.
        foreach(GameObject trap in traps) trap.transform.position = new Vector3(0, 0, 395);
        (float low, float high) = Swing(level, level.trap1, 300);
        Assert.InRange(low, 379.4f, 380f);
        Assert.InRange(high, 411f, 411.6f);
        // Trap1's offset from 395 is the reference: trap1, trap3 and trap5 (even indexes) must sit
        // at 395 plus it and trap2 and trap4 at 395 minus it, so an offset of 5 puts them at 400
        // and 390.
        float swing = level.trap1.transform.position.z - 395;
        for(int i = 0; i < 5; i++) Assert.Equal(395 + (i % 2 == 0 ? swing : -swing), traps[i].transform.position.z, 0.01f);
    }

    /// <summary>
    /// A speed of 12 is expected to come down to 8, while 9 is not over 9 and stays 9; one frame is
    /// enough for the check.
    /// </summary>
    [Theory]
    [InlineData(12, 8)]
    [InlineData(9, 9)]
    public void L2_trap_speed_over_9_drops_to_8(float speed, float kept){
        l2 level = Level();
        level.t_speed = speed;
        Frames(level, 1);
        Assert.Equal(kept, level.t_speed);
    }

    [Fact]
    public void L2_player_touch_shows_trap1_and_trap2(){
        l2 level = Level();
        // A touch by anything tagged other than Player must leave the hidden traps hidden.
        Touch(level, "Enemy");
        Assert.False(level.trap1.activeSelf);
        Touch(level, "Player");
        Assert.True(level.trap1.activeSelf && level.trap2.activeSelf);
    }

    [Fact]
    public void L2_buttons_ask_for_their_scenes(){
        // With "levels" at 3, next is expected to leave "level" at 4.
        PlayerPrefs.SetInt("levels", 3);
        l2 level = Level();
        // The player is hidden first so the test can see next show it again.
        level.player.SetActive(false);
        level.next();
        Pref("level", 4);
        // Each button call overwrites the recorded scene name, so each assertion has to follow its
        // own call.
        Assert.Equal("level2", SceneManager.requested);
        Assert.True(level.player.activeSelf);
        level.home();
        Assert.Equal("home", SceneManager.requested);
        level.tryagain();
        Assert.Equal("level2", SceneManager.requested);
    }

    /// <summary>
    /// Tests pass 1 to get the failing case and 2 to get the goal case. All five panels start
    /// hidden and the player active, so any change seen afterwards was made by the touch.
    /// </summary>
    static collison_detect Goal(int kind){
        collison_detect goal = Make<collison_detect>();
        goal.level = kind;
        goal.player = new GameObject();
        goal.fail = Hidden();
        goal.img = Hidden();
        goal.next = Hidden();
        goal.again = Hidden();
        goal.win = Hidden();
        goal.text = Make<TextMeshProUGUI>();
        goal.wins = Make<AudioSource>();
        goal.fails = Make<AudioSource>();
        return goal;
    }

    [Fact]
    public void Hazard_fails_the_level(){
        PlayerPrefs.SetInt("level", 3);
        collison_detect hazard = Goal(1);
        Touch(hazard, "Player");
        Assert.False(hazard.player.activeSelf);
        Assert.True(hazard.fail.activeSelf && hazard.again.activeSelf && hazard.img.activeSelf);
        Assert.False(hazard.next.activeSelf || hazard.win.activeSelf);
        // The panel text is expected to name the level from the pref, so level 3 gives "Level 3".
        Assert.Equal("Level 3", hazard.text.text);
        Assert.True(hazard.fails.isPlaying);

        // tryagain must hide the three panels the failure showed.
        hazard.tryagain();
        Assert.False(hazard.fail.activeSelf || hazard.again.activeSelf || hazard.img.activeSelf);
    }

    [Fact]
    public void Goal_unlocks_the_next_level(){
        PlayerPrefs.SetInt("level", 3);
        PlayerPrefs.SetInt("level_max", 3);
        collison_detect goal = Goal(2);
        Touch(goal, "Player");
        Assert.False(goal.player.activeSelf);
        Assert.True(goal.img.activeSelf && goal.next.activeSelf && goal.win.activeSelf);
        Assert.Equal("Level 3", goal.text.text);
        Assert.True(goal.wins.isPlaying);
        // Reaching the goal of level 3 with level_max 3 is expected to record 3 in "levels" and
        // move both "level" and "level_max" on to 4.
        Pref("levels", 3);
        Pref("level", 4);
        Pref("level_max", 4);

        // Next must hide the three win panels.
        goal.Next();
        Assert.False(goal.img.activeSelf || goal.next.activeSelf || goal.win.activeSelf);
    }

    /// <summary>
    /// First row: finishing level 8 with level_max 8 wraps "level" to 1, keeps level_max at 8 and
    /// leaves "levels" at 0. Second row: finishing level 2 while level_max is 5 moves "level" to 5,
    /// keeps level_max at 5 and records 2 in "levels".
    /// </summary>
    [Theory]
    [InlineData(8, 8, 1, 8, 0)]
    [InlineData(2, 5, 5, 5, 2)]
    public void Goal_wraps_after_level_8_and_replays_go_to_level_max(int level, int max, int nextLevel, int nextMax, int levels){
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("level_max", max);
        Touch(Goal(2), "Player");
        Pref("level", nextLevel);
        Pref("level_max", nextMax);
        Pref("levels", levels);
    }

    [Fact]
    public void Goal_ignores_a_touch_by_anything_but_the_player(){
        PlayerPrefs.SetInt("level", 3);
        collison_detect goal = Goal(2);
        Touch(goal, "Enemy");
        Assert.True(goal.player.activeSelf);
        Assert.False(goal.img.activeSelf || goal.wins.isPlaying);
        // The level pref must be untouched, so a non-player touch saves no progress.
        Pref("level", 3);
    }

    static move Mover(){
        // Tagged Player, with the camera as a bare Transform on its own object.
        move player = Make<move>("Player");
        player.cam = Make<Transform>();
        return player;
    }

    [Fact]
    public void Move_uses_the_arrows_only_while_input_is_1(){
        move player = Mover();
        Input.held.Add(KeyCode.UpArrow);
        Input.held.Add(KeyCode.RightArrow);
        // The "input" pref is 0 after the base reset, so both held arrows are expected to do
        // nothing.
        Frames(player, 10);
        At(player.transform.position, 0, 0, 0);
        At(player.transform.rotation * Vector3.forward, 0, 0, 1);

        PlayerPrefs.SetInt("input", 1);
        // Hold clears the held set first, so only the one key is down.
        Hold(KeyCode.UpArrow);
        Frames(player, 10);
        // Ten frames of 0.1 s are one second, so ending 8 units along z means 8 units a second
        // forward.
        At(player.transform.position, 0, 0, 8);
        Hold(KeyCode.DownArrow);
        Frames(player, 10);
        // The same second with the down arrow is expected to undo the step exactly.
        At(player.transform.position, 0, 0, 0);

        Hold(KeyCode.RightArrow);
        Frames(player, 10);
        // One second of the right arrow is expected to turn the player and camera 38 degrees, so
        // the turn rate is 38 degrees a second.
        float turn = 38 * MathF.PI / 180;
        At(player.transform.rotation * Vector3.forward, MathF.Sin(turn), 0, MathF.Cos(turn));
        At(player.cam.rotation * Vector3.forward, MathF.Sin(turn), 0, MathF.Cos(turn));
        Hold(KeyCode.LeftArrow);
        Frames(player, 10);
        At(player.transform.rotation * Vector3.forward, 0, 0, 1);
        At(player.cam.rotation * Vector3.forward, 0, 0, 1);
    }

    [Fact]
    public void Move_and_p1_move_go_at_13_on_level_6(){
        PlayerPrefs.SetInt("level", 6);
        move player = Mover();
        p1_move runner = Runner();
        // One frame runs before the check, as the speed is expected to be set by Update rather
        // than on creation.
        Frames(player, 1);
        Frames(runner, 1);
        Assert.Equal(13, player.speed);
        Assert.Equal(13, runner.speed);
    }

    static p1_move Runner(){
        // The agent sits on its own object, so its speed and destination can be read apart from
        // the player.
        p1_move player = Make<p1_move>("Player");
        player.cam = Make<Transform>();
        player.agent = Make<NavMeshAgent>();
        return player;
    }

    [Fact]
    public void P1_move_runs_forward_the_way_the_camera_faces(){
        PlayerPrefs.SetInt("Points", 5);
        p1_move player = Runner();
        // The test expects Start to reset Points from 5 to 0.
        player.gameObject.SendMessage("Start");
        Pref("Points", 0);

        player.transform.position = new Vector3(1, 2, 3);
        // Euler(0, 90, 0) turns the camera to face +x.
        player.cam.rotation = Quaternion.Euler(0, 90, 0);
        Frames(player, 1);
        At(player.cam.position, 1, 2, 3);
        // One frame of 0.1 s moves the player from x 1 to x 2, so it runs 10 units a second along
        // the camera's forward, while the camera is expected to stay at the position held before
        // that frame's step.
        At(player.transform.position, 2, 2, 3);
    }

    [Fact]
    public void P1_move_turns_with_the_arrows_and_the_buttons(){
        p1_move player = Runner();
        // At 38 degrees a second, a frame of 90/38 s turns exactly 90 degrees, so one right call
        // faces +x and one left call faces +z again.
        Time.deltaTime = 90f / 38;
        player.right();
        At(player.transform.rotation * Vector3.forward, 1, 0, 0);
        At(player.cam.rotation * Vector3.forward, 1, 0, 0);
        player.left();
        At(player.cam.rotation * Vector3.forward, 0, 0, 1);

        // The arrows are expected to turn the same quarter turn per frame, held on their own
        // without the "input" pref.
        Hold(KeyCode.LeftArrow);
        Frames(player, 1);
        At(player.cam.rotation * Vector3.forward, -1, 0, 0);
        Hold(KeyCode.RightArrow);
        Frames(player, 1);
        At(player.cam.rotation * Vector3.forward, 0, 0, 1);
    }

    /// <summary>
    /// Two and four points leave the agent at its default speed of 3.5; three points is expected to
    /// give 8 and eight points 12.
    /// </summary>
    [Theory]
    [InlineData(2, 3.5f)]
    [InlineData(3, 8)]
    [InlineData(4, 3.5f)]
    [InlineData(8, 12)]
    public void P1_move_speeds_up_the_chaser_with_points(int points, float speed){
        p1_move player = Runner();
        PlayerPrefs.SetInt("Points", points);
        Frames(player, 1);
        Assert.Equal(speed, player.agent.speed);
    }

    [Fact]
    public void Cam_pos_puts_the_camera_on_the_object(){
        cam_pos follower = Make<cam_pos>();
        follower.cam = Make<Transform>();
        follower.transform.position = new Vector3(4, 5, 6);
        // One frame is expected to copy the object's position onto the camera.
        Frames(follower, 1);
        At(follower.cam.position, 4, 5, 6);
    }

    [Fact]
    public void Start_shows_the_hint_to_a_new_player_until_3_points_or_past_level_2(){
        // A level_max of 1 with no points is expected to show the hint, and reaching 3 points in a
        // later frame to hide it.
        PlayerPrefs.SetInt("level_max", 1);
        start hint = Make<start>();
        hint.info = Hidden();
        hint.gameObject.SendMessage("Start");
        Frames(hint, 1);
        Assert.True(hint.info.activeSelf);
        PlayerPrefs.SetInt("Points", 3);
        Frames(hint, 1);
        Assert.False(hint.info.activeSelf);

        PlayerPrefs.SetInt("Points", 0);
        // With level_max 2 at Start the hint stays hidden; the test then shows it again and
        // expects a level_max of 3 to hide it within a frame.
        PlayerPrefs.SetInt("level_max", 2);
        hint.info.SetActive(false);
        hint.gameObject.SendMessage("Start");
        Assert.False(hint.info.activeSelf);
        hint.info.SetActive(true);
        PlayerPrefs.SetInt("level_max", 3);
        Frames(hint, 1);
        Assert.False(hint.info.activeSelf);
    }
}
