/*
 * An editor menu command prepares the demo project in three steps: it opens the hub scene,
 * rewrites the build scene list, then shows a dialog whose text depends on
 * DemoPunPlayerMenu.isPunAvailable. LoadPunDemoHub and SetPunDemoBuildSettings are independent, so
 * either can also be called alone. FindAssetPath looks up the loader scene by exact file name, and
 * its empty-string result lets the build list drop that entry.
 */
#region

using System.IO;
using System.Linq;
using UnityEditor;
using UnityEditor.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
#endregion

namespace Photon.Pun.Demo.Hub
{
    [InitializeOnLoad]
    public class PunStartup : MonoBehaviour
    {
        #region Internals

        /// <summary>
        /// Registers the command under the Window menu with priority 5; false marks it as the
        /// command itself, not a validation function.
        /// </summary>
        [MenuItem("Window/Photon Unity Networking/Configure Demos (build setup)", false, 5)]
        public static void SetupDemo()
        {
            // The whole setup, dialog included, is skipped silently while in play mode or entering
            // it.
            if (!EditorApplication.isPlayingOrWillChangePlaymode)
            {
                // Step 1. Open DemoHub
                LoadPunDemoHub();

                // Step 2. Defines Build Settings
                SetPunDemoBuildSettings();

                // Step 3. Notify user to proceed with build
                if (DemoPunPlayerMenu.isPunAvailable)
                    EditorUtility.DisplayDialog("Photon Unity Networking: Demo Setup done",
                        "Press PLAY (ctrl + P) to load this demo.", "THANKS :)");
                else
                    EditorUtility.DisplayDialog("Photon Unity Networking: Demo Setup done",
                        "Please Import the Photon Unity Networking framework plugin to test this demo.", "THANKS :)");
            }
        }

        public static void LoadPunDemoHub()
        {
            // If the user cancels the save prompt, the current scene stays open, yet SetupDemo
            // still goes on to rewrite the build settings.
            if (!Application.isPlaying && EditorSceneManager.SaveCurrentModifiedScenesIfUserWantsTo())
            {
                // Opening in the default single mode replaces every scene currently loaded in the
                // editor.
                EditorSceneManager.OpenScene("Assets/[PUN_demos]/_demo-punhub/PUNDemoHub.unity");
            }
        }

        public static string FindAssetPath(string asset)
        {
            // The type filter limits the search to scene assets, e.g. "DemoHubLoader t:Scene".
            string[] guids = AssetDatabase.FindAssets(string.Format("{0} t:Scene", asset));

            for (int i = 0; i < guids.Length; ++i)
            {
                string path = AssetDatabase.GUIDToAssetPath(guids[i]);
                // FindAssets matches names loosely, so only a scene whose file name equals the
                // asset name exactly is accepted.
                if (Path.GetFileNameWithoutExtension(path) == asset)
                    return path;
            }

            // An empty string means no matching scene was found; callers get this instead of
            // null.
            return string.Empty;
        }

        /// <summary>
        /// Only the loader entry can come back empty; if DemoHubLoader is not found, the Where
        /// filter removes it, leaving nine scenes with the hub first.
        /// </summary>
        public static void SetPunDemoBuildSettings()
        {
            // The loader scene goes first where FindAssetPath finds it. Any
            // earlier scene list is replaced, not merged.
            EditorBuildSettings.scenes = new EditorBuildSettingsScene[]
            {
                new EditorBuildSettingsScene(FindAssetPath("DemoHubLoader"), true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_demo-punhub/PUNDemoHub.unity", true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_GenericStuff/DemoBoard.unity", true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/DemoAsteroids/DemoAsteroids-Scene.unity", true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_demo-particle-orb/DemoParticle-Scene.unity", true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_demo-procedural-world/DemoProcedural-Scene.unity",
                    true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_demo-slotracing/DemoSlotRacing-Scene.unity", true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_demo-pun-simple/DemoPunSimple-Scene.unity", true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_demo-pun-tanks/DemoPunTanks-Scene.unity", true),
                new EditorBuildSettingsScene("Assets/[PUN_demos]/_cap_medievalmayhem/MedievalMayhem/Scene3_Online/Scene3_Online.unity", true),
            }.Where(scene => scene.path != string.Empty).ToArray();
        }

        #endregion
    }
}
