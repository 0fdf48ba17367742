// Stand-in for the Unity engine's components: sound, animation, meshes, render settings, sprites and
// the script attributes. Sounds and animations are played by the host, so they write a log line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log("[Host] play sound " + name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Debug.Log("[Host] animator " + name + " plays " + stateName);
        }
    }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    public class Animation : Behaviour
    {
        HashSet<string> playing = new HashSet<string>();

        public bool Play(string animation, PlayMode mode)
        {
            if (mode == PlayMode.StopAll)
            {
                playing.Clear();
            }
            playing.Add(animation);
            Debug.Log("[Host] animation " + name + " plays " + animation);
            return true;
        }

        /// <summary>
        /// IsPlaying stays true for every name played since the last StopAll play, unlike Unity,
        /// where an animation stops playing when its clip ends.
        /// </summary>
        public bool IsPlaying(string animation)
        {
            return playing.Contains(animation);
        }
    }

    /// <summary>
    /// A mesh whose arrays are copied in and out, as the engine's are.
    /// </summary>
    public class Mesh : Object
    {
        Vector3[] _vertices = new Vector3[0];
        int[] _triangles = new int[0];
        Vector2[] _uv = new Vector2[0];
        Vector3[] _normals = new Vector3[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])_vertices.Clone(); }
            set { _vertices = (Vector3[])value.Clone(); }
        }

        public int[] triangles
        {
            get { return (int[])_triangles.Clone(); }
            // Indices are not checked against the vertex count here, unlike Unity, which rejects
            // triangles that point past the vertices.
            set { _triangles = (int[])value.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])_uv.Clone(); }
            set { _uv = (Vector2[])value.Clone(); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])_normals.Clone(); }
            set { _normals = (Vector3[])value.Clone(); }
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public class Sprite : Object
    {
    }

    public class Collision
    {
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class HelpURLAttribute : Attribute
    {
        public HelpURLAttribute(string url)
        {
        }
    }
}
