using System;
using UnityEngine;

/// <summary>
/// 画面フェード
/// Covers the screen with a colour, runs a callback while it is fully covered (where the next
/// scene is loaded), then uncovers it. Driven by Time.deltaTime in Update; lives on a persistent
/// object, so a fade continues across the scene load it triggers.
/// </summary>
public class FadeFilter : SingletonMonoBehaviour<FadeFilter>
{
    private enum State
    {
        Idle,
        FadingOut,
        Covered,
        FadingIn
    }

    // Rounding margin, so a fade of n frames ends on its n-th frame.
    private const float Epsilon = 0.0001f;

    private State state = State.Idle;
    private float alpha;
    private float fadeOutTime;
    private float fadeInTime;
    private Action onCovered;
    private Action onFinished;
    // Set when a new fade is requested from inside the covered callback.
    private bool restartRequested;

    /// <summary>
    /// True while no fade is running.
    /// </summary>
    public bool IsIdle
    {
        get { return state == State.Idle; }
    }

    /// <summary>
    /// True while the covered callback runs (the screen is fully covered).
    /// </summary>
    public bool IsCovered
    {
        get { return state == State.Covered; }
    }

    /// <summary>
    /// Fades out to the colour over fadeOut seconds, calls onCovered when fully covered, fades in
    /// over fadeIn seconds and then calls onFinished. Either callback may be null.
    /// A request during a running fade takes over from the current cover amount: its callbacks
    /// replace the pending ones.
    /// </summary>
    public void FadeOutFadeIn(Color color, float fadeOut, float fadeIn, Action onCovered, Action onFinished)
    {
        this.fadeOutTime = fadeOut;
        this.fadeInTime = fadeIn;
        this.onCovered = onCovered;
        this.onFinished = onFinished;

        if (state == State.Covered)
        {
            // Asked from inside the covered callback: start again from full cover.
            restartRequested = true;
        }
        state = State.FadingOut;
    }

    void Update()
    {
        switch (state)
        {
            case State.FadingOut:
                alpha = Step(alpha, fadeOutTime, 1f);
                if (1f - Epsilon <= alpha)
                {
                    alpha = 1f;
                    RunCovered();
                }
                break;

            case State.FadingIn:
                alpha = Step(alpha, fadeInTime, -1f);
                if (alpha <= Epsilon)
                {
                    alpha = 0f;
                    state = State.Idle;
                    Action finished = onFinished;
                    onFinished = null;
                    if (finished != null)
                    {
                        finished();
                    }
                }
                break;
        }
    }

    // Moves the cover amount one frame toward full (direction 1) or clear (-1).
    private static float Step(float value, float duration, float direction)
    {
        if (duration <= 0f)
        {
            return direction;
        }
        return value + direction * Time.deltaTime / duration;
    }

    private void RunCovered()
    {
        Action covered = onCovered;
        onCovered = null;
        state = State.Covered;
        restartRequested = false;
        try
        {
            if (covered != null)
            {
                covered();
            }
        }
        finally
        {
            // A fade asked for inside the callback continues from full cover instead.
            if (!restartRequested)
            {
                state = State.FadingIn;
            }
            restartRequested = false;
        }
    }
}
