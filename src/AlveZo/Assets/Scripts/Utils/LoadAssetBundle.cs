/*
 * Downloads a list of asset bundles one at a time through Unity's download cache and reports
 * overall progress through OnProgress. Each bundle that loads is stored in two static
 * dictionaries, one by bundle name and one by every scene it lists, so other code can look bundles
 * up after the coroutine ends. A bundle that fails to download is logged and skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlveZo.Assets.Scripts.Model;
using UnityEngine;


namespace AlveZo.Assets.Scripts.Utils
{
    public class LoadAssetBundle : MonoBehaviour
    {
        /// <summary>
        /// Instance array; BeginDownload works on its own parameter of the same name, which hides
        /// this field inside the method.
        /// </summary>
        public mAssetBundle[] mAssetBundles;

        /// <summary>
        /// Static, so shared by every instance; lists only grow here and are never cleared.
        /// </summary>
        public static Dictionary<SceneID, List<mAssetBundle>> sceneAssetBundles = new Dictionary<SceneID, List<mAssetBundle>>();
        /// <summary>
        /// Add throws on a repeated name, so each bundle name may be registered once per run.
        /// </summary>
        public static Dictionary<string, mAssetBundle> assetBundleDict = new Dictionary<string, mAssetBundle>();  //key = name in mAssetBundle

        public ProgressHandler OnProgress;

        public delegate void ProgressHandler(float progress);


        private void Awake()
        {
            // Cached bundles expire after 60*60*24*14 = 1,209,600 seconds unused.
            Caching.expirationDelay = 60 * 60 * 24 * 14;      //2 weeks
        }

        public IEnumerator BeginDownload(mAssetBundle[] mAssetBundles)
        {
            while (!Caching.ready)
            {
                yield return null;
            }

            // Share of total progress per bundle: with 4 bundles each is 0.25, and bundle index 2
            // at 50% reports 0.5 + 0.5*0.25 = 0.625.
            float eachBundleProgress = 1f / mAssetBundles.Length;
            for (int i = 0; i < mAssetBundles.Length; i++)
            {
                var www = WWW.LoadFromCacheOrDownload(mAssetBundles[i].url, (int)mAssetBundles[i].version);

                // Polls each frame until the request finishes or reports an error.
                while (!(www.isDone || !string.IsNullOrEmpty(www.error)))
                {
                    float current = (float)i / mAssetBundles.Length;
                    if (OnProgress != null)
                        OnProgress(current + www.progress * eachBundleProgress);

                    yield return null;
                }

                // A failed bundle gets no dictionary entries, and the loop moves on to the next
                // one.
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.Log(www.url);
                    Debug.Log(www.error);
                    continue;
                }

                mAssetBundles[i].assetBundle = www.assetBundle;
                Debug.Log("Added " + mAssetBundles[i].url + " to dictionary");
                assetBundleDict.Add(mAssetBundles[i].name, mAssetBundles[i]);


                for (int j = 0; j < mAssetBundles[i].scenes.Length; j++)
                {
                    // Enum.Parse throws if a scene string is not a SceneID name, which ends the
                    // coroutine.
                    SceneID id = (SceneID)(Enum.Parse(typeof(SceneID), mAssetBundles[i].scenes[j]));

                    if (sceneAssetBundles.ContainsKey(id))
                    {
                        sceneAssetBundles[id].Add(mAssetBundles[i]);
                    }
                    else
                    {
                        sceneAssetBundles.Add(id, new List<mAssetBundle>() { mAssetBundles[i] });
                    }
                }

                Debug.Log("Done downloading " + mAssetBundles[i].assetBundle.name);
            }

            Debug.Log("Download Finish");
        }
    }

}
