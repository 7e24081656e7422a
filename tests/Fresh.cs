/*
 * Test classes derive from this base. Its helpers feed host commands and return the screen after
 * the last one: Begin goes from the splash through start to the first question, and Solve answers
 * the current question at its stored spot, then closes the result and moves on.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a newly installed game: nothing saved, Chinese, online; the log is kept to be read.
public abstract class Fresh
{
    protected readonly StringWriter log = new StringWriter();

    protected Fresh()
    {
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.Chinese;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Debug and the Android stub write to standard error, so this captures their lines.
        Console.SetError(log);
    }

    protected static string Play(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands)
        {
            screen = Program.Do(command);
        }
        return screen;
    }

    protected static string Begin()
    {
        Program.Start(640, 1136);
        return Play("click Canvas/StartImage", "click Canvas/StartGamePanel/bg/StartBtn", "click Canvas/StageStrart");
    }

    protected static string Tap(float x, float y)
    {
        // Offsets are taken from the centre of a 640x1136 screen, so Tap(120, 200) clicks at 440,
        // 768.
        return Play(string.Format("click Canvas/QuestionPanel/Image {0} {1}", 320 + x, 568 + y), "click Canvas/QuestionPanel/Image/AnswerBtn", "wait 1");
    }

    protected static string Solve()
    {
        SectionData section = UIGameManager._instance.currentSection;
        Tap(section.answer_x, section.answer_y);
        return Play("click Canvas/RigthtPanel/CloseBtn", "click Canvas/SolvePanel/bg/NextBtn");
    }
}
