/*
 * Tests the home menu, level select and debug screen by calling their button methods directly and
 * checking the saved prefs and the scene name recorded by SceneManager. The base reset clears both
 * before each test, so a null requested scene shows that no button asked for a load.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Start runs here because the tests expect it to set up or adjust the prefs before any button
    /// is pressed.
    /// </summary>
    static home Home(){
        home menu = Make<home>();
        menu.gameObject.SendMessage("Start");
        return menu;
    }

    [Fact]
    public void Home_play_resumes_at_the_highest_unlocked_level(){
        // A saved level of 2 with level_max 6 and new_os set is expected to make play resume at 6
        // and ask for the level2 scene.
        PlayerPrefs.SetInt("level", 2);
        PlayerPrefs.SetInt("level_max", 6);
        PlayerPrefs.SetInt("new_os", 1);
        Home().play();
        Pref("level", 6);
        Assert.Equal("level2", SceneManager.requested);
    }

    [Fact]
    public void Home_start_sets_up_a_first_run_and_caps_level_max(){
        // With empty prefs, Start is expected to set level, level_max and levels to 1.
        Home();
        Pref("level", 1);
        Pref("level_max", 1);
        Pref("levels", 1);

        PlayerPrefs.SetInt("level", 3);
        // A level_max of 12 is expected to be capped at 8, with levels raised to 8 and level reset
        // to 1.
        PlayerPrefs.SetInt("level_max", 12);
        PlayerPrefs.SetInt("new_os", 1);
        Home();
        Pref("level", 1);
        Pref("level_max", 8);
        Pref("levels", 8);
    }

    /// <summary>
    /// Without new_os a saved level and level_max of 5 are reset to 1; with it both are kept.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 5)]
    public void Home_start_keeps_progress_only_with_new_os(int new_os, int kept){
        PlayerPrefs.SetInt("level", 5);
        PlayerPrefs.SetInt("level_max", 5);
        PlayerPrefs.SetInt("new_os", new_os);
        Home();
        Pref("level", kept);
        Pref("level_max", kept);
    }

    [Fact]
    public void Home_buttons_ask_for_their_scenes(){
        home menu = Home();
        menu.levels();
        Assert.Equal("levels", SceneManager.requested);
        menu.debugg();
        Assert.Equal("debug", SceneManager.requested);
    }

    static select_level Choice(int level){
        select_level choice = Make<select_level>();
        choice.level = level;
        choice.err = Hidden();
        choice.err_sound = Make<AudioSource>();
        return choice;
    }

    [Fact]
    public void Select_level_loads_an_unlocked_level(){
        // A choice equal to level_max counts as unlocked.
        PlayerPrefs.SetInt("level_max", 3);
        select_level choice = Choice(3);
        choice.Level();
        Assert.Equal("level2", SceneManager.requested);
        Pref("level", 3);
        Assert.False(choice.err.activeSelf);
    }

    [Fact]
    public void Select_level_refuses_a_locked_level(){
        PlayerPrefs.SetInt("level_max", 3);
        // Level 6 with level_max 3 is locked: the error panel and sound come up, no scene is asked
        // for and the level pref stays 0.
        select_level choice = Choice(6);
        choice.Level();
        Assert.True(choice.err.activeSelf);
        Assert.True(choice.err_sound.isPlaying);
        Assert.Null(SceneManager.requested);
        Pref("level", 0);

        choice.close();
        Assert.False(choice.err.activeSelf);
        choice.home();
        Assert.Equal("home", SceneManager.requested);
    }

    static debug DebugScreen(){
        debug screen = Make<debug>();
        screen.levels = Make<TMP_InputField>();
        screen.points = Make<TMP_InputField>();
        screen.level_max = Make<TMP_InputField>();
        screen.level = Make<TMP_InputField>();
        return screen;
    }

    [Fact]
    public void Debug_shows_the_prefs_and_saves_what_is_typed(){
        PlayerPrefs.SetInt("levels", 2);
        PlayerPrefs.SetInt("Points", 5);
        PlayerPrefs.SetInt("level_max", 3);
        PlayerPrefs.SetInt("level", 4);
        debug screen = DebugScreen();
        screen.gameObject.SendMessage("Start");
        // One frame is expected to fill each field with its pref as a decimal string.
        Frames(screen, 1);
        Assert.Equal(new[] { "2", "5", "3", "4" },
            new[] { screen.levels.text, screen.points.text, screen.level_max.text, screen.level.text });

        // The user types, frames go by, then the save buttons are pressed.
        screen.levels.text = "7";
        screen.points.text = "11";
        screen.level_max.text = "8";
        screen.level.text = "6";
        // The frame between typing and saving checks that Update does not overwrite what was
        // typed.
        Frames(screen, 1);
        screen.Levels();
        screen.Points();
        screen.Level_max();
        screen.Level();
        Pref("levels", 7);
        Pref("Points", 11);
        Pref("level_max", 8);
        Pref("level", 6);
    }

    [Fact]
    public void Debug_saves_nothing_from_an_empty_field(){
        PlayerPrefs.SetInt("Points", 5);
        debug screen = DebugScreen();
        screen.points.text = "";
        // An empty field is expected to throw FormatException before anything is saved, so Points
        // stays 5.
        Assert.Throws<FormatException>(() => screen.Points());
        Pref("Points", 5);
    }
}
