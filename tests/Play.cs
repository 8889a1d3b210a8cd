// Plays the engine's part for the tests: builds a script as its scene would, with its fields
// filled, and drives it with frames, keys and triggers through the engine stand-in.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected const float Step = 0.01f;
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    protected Play()
    {
        Host.Reset();
        pause.isPaused = false;
        playerMovement.sprinting = playerMovement.SprintBlock = false;
        settings.isBobOn = false;
        musicBoxInteract.handleFound = musicBoxInteract.handleInteractable = false;
        toyCar.grabbed = knife.grabbed = sonDoor.opened = false;
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Adds T to an inactive object, fills each empty field with a new part of its type (game
    /// objects start inactive), lets the scene set what it needs, then activates it, so Awake runs.
    /// </summary>
    protected static T Script<T>(Action<T> scene = null) where T : MonoBehaviour, new()
    {
        var holder = new GameObject(typeof(T).Name);
        holder.SetActive(false);
        var script = holder.AddComponent<T>();
        foreach (var field in typeof(T).GetFields(Fields | BindingFlags.DeclaredOnly))
        {
            if (field.GetValue(script) == null)
            {
                field.SetValue(script, Part(field.FieldType, field.Name));
            }
        }
        scene?.Invoke(script);
        holder.SetActive(true);
        return script;
    }

    private static object Part(Type type, string name)
    {
        var holder = new GameObject(name);
        if (type == typeof(GameObject))
        {
            holder.SetActive(false);
            return holder;
        }
        if (type == typeof(Transform))
        {
            return holder.transform;
        }
        if (type == typeof(Material))
        {
            return new Material();
        }
        if (!typeof(Component).IsAssignableFrom(type))
        {
            return null;
        }
        return typeof(GameObject).GetMethod(nameof(GameObject.AddComponent)).MakeGenericMethod(type).Invoke(holder, null);
    }

    protected static T Field<T>(object script, string name) => (T)script.GetType().GetField(name, Fields).GetValue(script);

    protected static void Set(object script, string name, object value) => script.GetType().GetField(name, Fields).SetValue(script, value);

    protected static void Show(params GameObject[] objects) => Array.ForEach(objects, o => o.SetActive(true));

    protected static bool In(Animator animator, string state) => animator.GetCurrentAnimatorStateInfo(0).IsName(state);

    protected static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
        {
            Host.Frame(Step);
        }
    }

    /// <summary>Runs frames until the event, asserting that it comes after exactly this many seconds.</summary>
    protected static void At(float seconds, Func<bool> happened)
    {
        Run(seconds - Step);
        Assert.False(happened(), $"too early, before {seconds} s");
        Host.Frame(Step);
        Assert.True(happened(), $"not yet after {seconds} s");
    }

    protected static float RunUntil(Func<bool> happened)
    {
        float time = 0f;
        for (; !happened() && time < 60f; time += Step)
        {
            Host.Frame(Step);
        }
        return time;
    }

    protected static void Press(KeyCode key)
    {
        Host.Hold(key);
        Host.Frame(Step);
        Host.Release(key);
    }

    protected static void Enter(Component trigger, string tag = "MainCamera") => Send(trigger, "OnTriggerEnter", tag);

    protected static void Exit(Component trigger, string tag = "MainCamera") => Send(trigger, "OnTriggerExit", tag);

    private static void Send(Component trigger, string message, string tag)
    {
        var other = new GameObject(tag) { tag = tag };
        trigger.gameObject.SendMessage(message, other.AddComponent<Collider>());
    }
}
