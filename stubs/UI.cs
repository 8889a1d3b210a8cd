// Stand-in for the Unity engine's UI controls, their events, TextMeshPro text and the
// post-processing profile. Nothing is drawn: each keeps the values that src/ and the host set.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Unity
{
    // LookAtPlayer.cs has `using Unity;`, so the namespace must exist.
    internal static class Namespace { }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        private readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => listeners.Add(call);

        /// <summary>Sets the control's value, raising the event only when the value changes.</summary>
        internal void Change(ref T0 current, T0 value)
        {
            if (!EqualityComparer<T0>.Default.Equals(current, value))
            {
                current = value;
                foreach (var listener in listeners.ToArray())
                {
                    listener(value);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>onValueChanged is raised only when the value changes.</summary>
    public class Slider : Behaviour
    {
        private float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        public float value
        {
            get => current;
            set => onValueChanged.Change(ref current, value);
        }
    }

    /// <summary>onValueChanged is raised only when the value changes.</summary>
    public class Toggle : Behaviour
    {
        private bool current;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => current;
            set => onValueChanged.Change(ref current, value);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : Behaviour
    {
        public PostProcessProfile profile { get; set; }
    }

    public class PostProcessProfile
    {
        private readonly List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public T AddSettings<T>() where T : PostProcessEffectSettings, new()
        {
            var effect = new T();
            settings.Add(effect);
            return effect;
        }

        public bool TryGetSettings<T>(out T outSettings) where T : PostProcessEffectSettings
        {
            outSettings = settings.Find(s => s is T) as T;
            return outSettings != null;
        }
    }

    public class PostProcessEffectSettings
    {
        public bool active = true;
    }

    public sealed class AmbientOcclusion : PostProcessEffectSettings { }
    public sealed class Bloom : PostProcessEffectSettings { }
    public sealed class ChromaticAberration : PostProcessEffectSettings { }
    public sealed class MotionBlur : PostProcessEffectSettings { }
}
