/*
 * Tests the obstacle, pickup and chaser scripts: each test makes a script on a tagged object,
 * touches it with colliders of given tags, runs frames of the base's 0.1 s and checks positions,
 * active flags, sound flags, agent destinations, prefs or console output. Logged captures what a
 * script writes, since Debug.Log here writes to the console.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

public class ObstacleTests : Scene
{
    /// <summary>
    /// The finally block restores the console even if the action throws, so later tests still print
    /// normally; Trim drops the newline that WriteLine adds.
    /// </summary>
    static string Logged(Action action){
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try{ action(); }
        finally{ Console.SetOut(console); }
        return log.ToString().Trim();
    }

    [Fact]
    public void Coin_scores_for_the_player_and_vanishes_for_an_enemy(){
        collision_coin first = Make<collision_coin>(), second = Make<collision_coin>(), third = Make<collision_coin>();
        // Each coin field points at its own script's object, so hiding the coin hides that object.
        first.coin = first.gameObject;
        second.coin = second.gameObject;
        third.coin = third.gameObject;
        Touch(first, "Player");
        Touch(second, "Player");
        // Two player touches on two coins are expected to give 2 points and hide both.
        Pref("Points", 2);
        Assert.False(first.coin.activeSelf || second.coin.activeSelf);

        // A touch tagged coin is expected to change nothing, and an Enemy touch to hide the coin
        // without scoring, so Points stays at 2.
        Touch(third, "coin");
        Assert.True(third.coin.activeSelf);
        Touch(third, "Enemy");
        Assert.False(third.coin.activeSelf);
        Pref("Points", 2);
    }

    [Fact]
    public void Crash_plays_audio2_on_a_coin(){
        crash car = Make<crash>();
        car.audio1 = Make<AudioSource>();
        car.audio2 = Make<AudioSource>();
        Touch(car, "Player");
        Assert.False(car.audio2.isPlaying);
        // A coin touch is expected to log "c" and play audio2 alone, leaving audio1 silent.
        Assert.Equal("c", Logged(() => Touch(car, "coin")));
        Assert.True(car.audio2.isPlaying);
        Assert.False(car.audio1.isPlaying);
    }

    [Fact]
    public void Agents_follow_their_targets(){
        Agent_mov chase = Make<Agent_mov>();
        chase.agent1 = Make<NavMeshAgent>();
        chase.agent2 = Make<NavMeshAgent>();
        chase.end = Make<Transform>();
        chase.end.position = new Vector3(1, 2, 3);
        Frames(chase, 1);
        // Moving the target before the second frame shows that the destination follows it each
        // frame, not only on the first.
        chase.end.position = new Vector3(4, 5, 6);
        Frames(chase, 1);
        At(chase.agent1.destination, 4, 5, 6);
        At(chase.agent2.destination, 4, 5, 6);

        coin_rotate coin = Make<coin_rotate>();
        coin.agent = Make<NavMeshAgent>();
        coin.transform.position = new Vector3(7, 8, 9);
        Frames(coin, 1);
        At(coin.agent.destination, 7, 8, 9);
    }

    /// <summary>
    /// Only a Player touch with 10 points asks for home; 9 points or an Enemy touch ask for
    /// nothing.
    /// </summary>
    [Theory]
    [InlineData("Player", 10, "home")]
    [InlineData("Player", 9, null)]
    [InlineData("Enemy", 10, null)]
    public void End_sends_a_player_with_10_points_home(string tag, int points, string scene){
        PlayerPrefs.SetInt("Points", points);
        Touch(Make<end>(), tag);
        Assert.Equal(scene, SceneManager.requested);
    }

    [Fact]
    public void Level3_strip_vanishes_at_the_players_touch(){
        level3 level = Make<level3>();
        level.strip = new GameObject();
        Touch(level, "Enemy");
        Assert.True(level.strip.activeSelf);
        Touch(level, "Player");
        Assert.False(level.strip.activeSelf);
    }

    [Fact]
    public void Level4_pillar_rises_to_22_after_the_players_touch(){
        level4 level = Make<level4>();
        level.pillar = new GameObject();
        // Frames before the player's touch, and an Enemy touch, must leave the pillar at the
        // origin.
        Frames(level, 5);
        Touch(level, "Enemy");
        Frames(level, 5);
        At(level.pillar.transform.position, 0, 0, 0);
        Touch(level, "Player");
        // 100 frames are 10 seconds, enough for the pillar to reach its top, which must land
        // between 22 and 22.8.
        Frames(level, 100);
        Assert.InRange(level.pillar.transform.position.y, 22, 22.8f);
    }

    [Fact]
    public void Level5_pillars_close_the_gap_after_the_players_touch(){
        level5 level = Make<level5>();
        level.pillar1 = new GameObject();
        level.pillar2 = new GameObject();
        level.pillar1.transform.position = new Vector3(0, 0, 395);
        level.pillar2.transform.position = new Vector3(0, 0, 400);
        Frames(level, 5);
        Assert.Equal(395, level.pillar1.transform.position.z);
        Touch(level, "Player");
        Frames(level, 100);
        // After the touch, pillar1 is expected to move from 395 up to about 405 and pillar2 from
        // 400 down to about 387.5, so they pass each other.
        Assert.InRange(level.pillar1.transform.position.z, 405, 405.6f);
        Assert.InRange(level.pillar2.transform.position.z, 387.5f, 388);
    }

    [Fact]
    public void Level6_hides_a_roll_and_the_players_touch_raises_it(){
        level6 level = Make<level6>();
        level.roll = new GameObject();
        level.speed = 2;
        Frames(level, 5);
        At(level.roll.transform.position, 0, 0, 0);
        // With speed 2, five frames after the touch (0.5 s) are expected to raise the roll by 1
        // unit.
        Touch(level, "Player");
        Frames(level, 5);
        At(level.roll.transform.position, 0, 1, 0);

        Collider roll = Make<Collider>("roll");
        // A collision with an object tagged roll is expected to hide that object.
        level.gameObject.SendMessage("OnCollisionEnter", new Collision(roll));
        Assert.False(roll.gameObject.activeSelf);
    }

    [Fact]
    public void Level8_floor_turns_at_speed_degrees_a_second(){
        level8 level = Make<level8>();
        level.floor = new GameObject();
        // Ten frames of 90/38/10 s add up to 90/38 s, so at 38 degrees a second the floor turns 90
        // degrees and its forward becomes (1, 0, 0).
        Time.deltaTime = 90f / 38 / 10;
        Frames(level, 10);
        At(level.floor.transform.rotation * Vector3.forward, 1, 0, 0);
    }

    [Fact]
    public void Test_pillar_swings_between_377_and_400_after_the_players_touch(){
        test level = Make<test>();
        level.pillar = new GameObject();
        level.pillar.transform.position = new Vector3(0, 0, 390);
        level.speed = 5;
        Frames(level, 5);
        Assert.Equal(390, level.pillar.transform.position.z);
        Touch(level, "Player");
        (float low, float high) = Swing(level, level.pillar, 200);
        Assert.InRange(low, 376.4f, 377);
        Assert.InRange(high, 400, 400.6f);
    }

    [Fact]
    public void Fun_logs_where_p_starts(){
        fun script = Make<fun>();
        script.p = new GameObject();
        script.p.transform.position = new Vector3(1, 2, 3);
        // The expected text is Vector3's invariant-culture format with two decimals.
        Assert.Equal("(1.00, 2.00, 3.00)", Logged(() => script.gameObject.SendMessage("Start")));
    }
}
