/*
 * Runs an action once after a delay as a coroutine on the given behaviour, so the action is lost
 * if that behaviour's object goes inactive first; the returned Task holds the coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

public class Timer
{
    public class Task
    {
        public Coroutine coroutine;
    }

    public static Task Schedule(MonoBehaviour behaviour, float seconds, Action action) => new Task { coroutine = behaviour.StartCoroutine(Run(seconds, action)) };

    private static IEnumerator Run(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
