// A plain stand-in for the part of Unity's API that the demo scripts call; not Unity.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object { }

    public class MonoBehaviour : Object { }

    public static class Application
    {
        public static bool isPlaying;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { }
}

namespace UnityEditor
{
    public class InitializeOnLoadAttribute : Attribute { }

    public class MenuItemAttribute : Attribute
    {
        public string menuItem;

        public MenuItemAttribute(string itemName, bool isValidateFunction, int priority)
        {
            menuItem = itemName;
        }
    }

    public class CustomEditorAttribute : Attribute
    {
        public Type inspectedType;

        public CustomEditorAttribute(Type inspectedType)
        {
            this.inspectedType = inspectedType;
        }
    }

    public class Editor
    {
        public UnityEngine.Object target;

        // Unity's default inspector as text: the script's name, then each public field.
        public virtual void OnInspectorGUI()
        {
            Console.WriteLine("Script: " + target.GetType().Name);
            foreach (FieldInfo field in target.GetType().GetFields())
                Console.WriteLine(field.Name + ": " + field.GetValue(target));
        }
    }

    public static class EditorApplication
    {
        public static bool isPlayingOrWillChangePlaymode;
    }

    public static class EditorUtility
    {
        public static void DisplayDialog(string title, string message, string ok)
        {
            Console.WriteLine(title + "\n" + message + "\n[" + ok + "]");
        }
    }

    public static class AssetDatabase
    {
        // Files under Assets/ whose name holds each word, in any case; "t:Scene": .unity files.
        public static string[] FindAssets(string filter)
        {
            if (!Directory.Exists("Assets"))
                return new string[0];
            string[] words = filter.Split(' ');
            return Directory.GetFiles("Assets", "*", SearchOption.AllDirectories)
                .Where(path => words.All(word => word == "t:Scene"
                    ? path.EndsWith(".unity")
                    : Path.GetFileNameWithoutExtension(path).Contains(word, StringComparison.OrdinalIgnoreCase)))
                .ToArray();
        }

        // A GUID here is the asset's path.
        public static string GUIDToAssetPath(string guid)
        {
            return guid;
        }
    }

    public class EditorBuildSettingsScene
    {
        public string path;

        public EditorBuildSettingsScene(string path, bool enabled)
        {
            this.path = path;
        }
    }

    public static class EditorBuildSettings
    {
        public static EditorBuildSettingsScene[] scenes = new EditorBuildSettingsScene[0];
    }
}

namespace UnityEditor.SceneManagement
{
    public static class EditorSceneManager
    {
        // Scene files are engine data: the stand-in only says which one it opens.
        public static Scene OpenScene(string path)
        {
            Console.WriteLine("Opened scene " + path);
            return new Scene();
        }

        // True: the user cancels the prompt to save modified scenes.
        public static bool cancelSave;

        public static bool SaveCurrentModifiedScenesIfUserWantsTo()
        {
            return !cancelSave;
        }
    }
}
