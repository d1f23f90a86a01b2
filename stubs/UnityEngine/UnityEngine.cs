// A plain stand-in for the Unity engine, which these machines lack: only the members that the
// scripts in src/ call, and the host's part of running them (Cena). No physics, drawing or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Object
    {
        public string name;

        public static T[] FindObjectsOfType<T>() =>
            Cena.objetos.SelectMany(objeto => objeto.componentes.OfType<T>()).ToArray();
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        public int layer;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Cena.objetos.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var componente = new T { gameObject = this };
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This stub matches the exact name on any object. Unity's Find searches only active
        /// objects and treats a '/' in the name as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Cena.objetos.FirstOrDefault(objeto => objeto.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(float x, float y, float z) =>
            position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public class MonoBehaviour : Component { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Rigidbody2D : Component { }

    public class Collider2D : Component { }

    public class AudioSource : Component
    {
        // Stands for the speaker.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("som: " + clip.name);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // Stands for the scene loader.
        public static void LoadLevel(string name)
        {
            // This stub only records the name. Unity's LoadLevel also replaces the scene's
            // objects, while here every object stays where it was.
            loadedLevelName = name;
            Console.WriteLine("nível carregado: " + name);
        }
    }

    public static class LayerMask
    {
        // The layers that the host declares, by number.
        public static readonly Dictionary<int, string> camadas = new Dictionary<int, string>();

        public static string LayerToName(int layer) => camadas.TryGetValue(layer, out var nome) ? nome : "";
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        // The axes that the host holds, by name.
        public static readonly Dictionary<string, float> eixos = new Dictionary<string, float>();

        /// <summary>
        /// In this stub an axis the host never set reads 0, unlike Unity, which throws an
        /// ArgumentException for an axis not set up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => eixos.TryGetValue(axisName, out var valor) ? valor : 0f;
    }

    /// <summary>
    /// The engine's loop: Start once on every script before its first frame, Update and FixedUpdate every
    /// frame, OnTriggerEnter2D on both objects of a contact. Script methods are called by name, as Unity does.
    /// </summary>
    public static class Cena
    {
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();

        public static void Limpar()
        {
            objetos.Clear();
            iniciados.Clear();
            LayerMask.camadas.Clear();
            Input.eixos.Clear();
            Time.deltaTime = 0f;
            Application.loadedLevelName = null;
        }

        public static void Iniciar()
        {
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
                if (iniciados.Add(script))
                    Chamar(script, "Start");
        }

        public static void Quadro(float segundos)
        {
            Iniciar();
            Time.deltaTime = segundos;
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
                Chamar(script, "Update");
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
                Chamar(script, "FixedUpdate");
        }

        public static void Tocar(GameObject um, GameObject outro)
        {
            foreach (var script in um.componentes.OfType<MonoBehaviour>().ToArray())
                Chamar(script, "OnTriggerEnter2D", outro.GetComponent<Collider2D>());
            foreach (var script in outro.componentes.OfType<MonoBehaviour>().ToArray())
                Chamar(script, "OnTriggerEnter2D", um.GetComponent<Collider2D>());
        }

        static void Chamar(MonoBehaviour script, string metodo, params object[] argumentos) =>
            script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
    }
}
