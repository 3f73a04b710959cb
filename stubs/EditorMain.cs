// The stand-in editor's start: runs a menu item, or shows a component's inspector.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEditor
{
    public static class EditorMain
    {
        public static void Main(string[] args)
        {
            Type[] types = typeof(EditorMain).Assembly.GetTypes();
            Type component = types.FirstOrDefault(type => type.Name == args[0]
                && type.IsSubclassOf(typeof(UnityEngine.MonoBehaviour)));
            if (component == null)
            {
                types.SelectMany(type => type.GetMethods())
                    .First(method => method.GetCustomAttribute<MenuItemAttribute>()?.menuItem.EndsWith(args[0]) == true)
                    .Invoke(null, null);
                foreach (EditorBuildSettingsScene scene in EditorBuildSettings.scenes)
                    Console.WriteLine(scene.path);
                return;
            }
            Editor editor = (Editor)Activator.CreateInstance(types.First(type =>
                type.GetCustomAttribute<CustomEditorAttribute>()?.inspectedType == component));
            editor.target = (UnityEngine.Object)Activator.CreateInstance(component);
            // Unity calls OnInspectorGUI while it draws the Inspector window. Here it runs once,
            // directly, with no window.
            editor.OnInspectorGUI();
        }
    }
}
