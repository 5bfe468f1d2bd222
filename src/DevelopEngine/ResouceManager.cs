/*
 * ResourceLoader downloads an asset bundle in a coroutine and exposes its main asset.
 * ResouceManager is a scene singleton that indexes inspector-assigned data objects and sound clips
 * by name once InitResouce runs, and loads prefabs, models, textures, effects, buff effects,
 * skills and other objects from Resources subfolders on first request. Each category keeps its own
 * name-keyed cache, so the same asset reached through two categories gets two entries. ClearAll
 * empties only these lazy caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace DevelopEngine
{
    public class ResourceLoader
    {
        public bool IsDone = false;
        public float Process = 0;
        private UnityEngine.Object m_mainResource;

        public UnityEngine.Object MainResource
        {
            get { return m_mainResource; }
        }
        public IEnumerator Load(string path)
        {
            WWW www = new WWW(path);
            // IsDone and Process are read once before the wait and then forced to done and 1
            // afterwards; they do not change while the download runs.
            IsDone = www.isDone;
            Process = www.progress;
            yield return www;
            // Done is set even when the download failed; MainResource stays null then, or when no
            // bundle came back.
            IsDone = true;
            Process = 1;
            if (string.IsNullOrEmpty(www.error))
            {
                AssetBundle bundle = www.assetBundle;
                if (bundle != null)
                    m_mainResource = bundle.mainAsset;
            }
        }
    }

    public class ResouceManager : MonoSingleton<ResouceManager>
    {
        public List<UnityEngine.Object> Datas = new List<UnityEngine.Object>();
        public List<AudioClip> Sounds = new List<AudioClip>();

        /// <summary>
        /// Filled only by InitResouce; GetData and GetSound find nothing before it runs.
        /// </summary>
        protected Dictionary<string, UnityEngine.Object> m_datas = new Dictionary<string, UnityEngine.Object>(); 
        protected Dictionary<string, AudioClip> m_sounds = new Dictionary<string, AudioClip>();
        
        protected Dictionary<string, GameObject> m_prefabs = new Dictionary<string, GameObject>();
        protected Dictionary<string, GameObject> m_Models = new Dictionary<string, GameObject>();
        protected Dictionary<string, Texture2D> m_Textures = new Dictionary<string, Texture2D>();
        protected Dictionary<string, GameObject> m_Effects = new Dictionary<string, GameObject>();
        protected Dictionary<string, GameObject> m_Buffeffects = new Dictionary<string, GameObject>();
        protected Dictionary<string, GameObject> m_Skills = new Dictionary<string, GameObject>();
        protected Dictionary<string, GameObject> m_Others = new Dictionary<string, GameObject>();

        /// <summary>
        /// 优化
        /// </summary>
        /// <param name="obj"></param>
        public void OptimizeGame(GameObject obj)
        {
        }
        /// <summary>
        /// 清除缓存数据
        /// </summary>
        public void ClearAll()
        {
            // The data and sound indexes are kept, so InitResouce need not run again.
            m_prefabs.Clear();
            m_Models.Clear();
            m_Textures.Clear();
            m_Effects.Clear();
            m_Buffeffects.Clear();
            m_Skills.Clear();
            m_Others.Clear();
        }
        public void InitResouce()
        {
            foreach (UnityEngine.Object data in Datas)
            {
                // Null entries are skipped and, when names repeat, the first entry wins.
                if(data != null && !m_datas.ContainsKey(data.name))
                    m_datas.Add(data.name,data);
            }
            foreach (AudioClip data in Sounds)
            {
                if(data !=null && !m_sounds.ContainsKey(data.name))
                    m_sounds.Add(data.name,data);
            }
        }
        /// <summary>
        /// 获得数据文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="S"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public T GetData<T, S>(string name) where T : DataForm<S> where S : BaseData
        {
            T data = null;
            if (m_datas.ContainsKey(name))
                data = m_datas[name] as T;
            // Initialize runs on every call, even for the same stored object.
            if(data != null)
                data.Initialize();
            return data;
        }

        /// <summary>
        /// 获得音效Clip
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public AudioClip GetSound(string name)
        {
            if (m_sounds.ContainsKey(name))
                return m_sounds[name];
            return null;
        }
        
        /// <summary>
        /// 根据名字获取Prefab资源
        /// </summary>
        /// <param name="name"></param>
        public GameObject GetPrefab(string name)
        {
            GameObject go = null;
            // A name seen before returns its cached result, including a null one: a missing asset
            // is looked up only once and then stays null until ClearAll.
            if (m_prefabs.TryGetValue(name, out go))
                return go;
            // The path is relative to a Resources folder, e.g. name Hero loads
            // Resources/Prefab/Hero.
            go = Resources.Load("Prefab/" + name, typeof(GameObject)) as GameObject;
            OptimizeGame(go);
            m_prefabs.Add(name, go);
            return go;
        }
        public GameObject GetModel(string name)
        {
            GameObject go = null;
            if (m_Models.TryGetValue(name, out go))
                return go;
            go = Resources.Load("Model/" + name, typeof(GameObject)) as GameObject;
            OptimizeGame(go);
            m_Models.Add(name, go);
            return go;
        }

        public Texture2D GetTexture(string name)
        {
            Texture2D tex = null;
            if (m_Textures.TryGetValue(name, out tex))
                return tex;
            // Textures skip OptimizeGame, unlike the GameObject getters.
            tex = Resources.Load("Texture/" + name, typeof(Texture2D)) as Texture2D;
            m_Textures.Add(name, tex);
            return tex;
        }

        public GameObject GetEffect(string name)
        {
            GameObject go = null;
            if (m_Effects.TryGetValue(name, out go))
                return go;
            go = Resources.Load("Effect/" + name, typeof(GameObject)) as GameObject;
            OptimizeGame(go);
            m_Effects.Add(name, go);
            return go;
        }
        public GameObject GetBuffEffect(string name)
        {
            GameObject go = null;
            if (m_Buffeffects.TryGetValue(name, out go))
                return go;
            go = Resources.Load("Buffeffect/" + name, typeof(GameObject)) as GameObject;
            OptimizeGame(go);
            m_Buffeffects.Add(name, go);
            return go;
        }
        public GameObject GetSkill(string name)
        {
            GameObject go = null;
            if (m_Skills.TryGetValue(name, out go))
                return go;
            // Skills live under Prefab/Skill but have their own cache, so GetPrefab("Skill/x") and
            // GetSkill("x") load the same asset into separate entries.
            go = Resources.Load("Prefab/Skill/" + name, typeof(GameObject)) as GameObject;
            OptimizeGame(go);
            m_Skills.Add(name, go);
            return go;

        }
        public GameObject GetOther(string name)
        {
            GameObject go = null;
            if (m_Others.TryGetValue(name, out go))
                return go;
            go = Resources.Load("Prefab/Other/" + name, typeof(GameObject)) as GameObject;
            OptimizeGame(go);
            m_Others.Add(name, go);
            return go;
        }

        void Start()
        {
        }
        void Update()
        {
        }
    }
}
