/*
 * Sends one HTTP POST, reports the result through a callback and then destroys its own GameObject.
 * CreateRecord builds a GameObject named after the URL, adds a Record and calls Init, which stores
 * the URL, a fresh form and either a text or a bytes callback. The caller then adds fields and
 * calls Submit, which posts the form and answers the text callback, or calls PostBytes, which
 * posts raw bytes and answers the bytes callback. Each instance handles a single request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace DevelopEngine
{
    public class Record : MonoBehaviour
    {
        public delegate void DelegateCompleteString(bool isSuccess, string text);
        public delegate void DelegateCompleteData(bool isSuccess, byte[] data); 
        private DelegateCompleteString CompleteStr;
        private DelegateCompleteData CompleteData;
        private string url = string.Empty;

        private WWWForm wwwform = null;
        private WWW www = null;

        void Awake()
        {

        }

        void Start()
        {

        }

        void Update()
        {



        }

        public void Init(string url, DelegateCompleteString callback)
        {
            // The form is created only here, so AddField and AddBinaryData need Init first.
            wwwform = new WWWForm();
            this.url = url;
            this.CompleteStr = callback;
        }
        public void Init(string url, DelegateCompleteData callback)
        {
            wwwform = new WWWForm();
            this.url = url;
            this.CompleteData = callback;
        }

        public void AddField(string fieldName, string val)
        {
            wwwform.AddField(fieldName, val, System.Text.Encoding.UTF8);
        }

        public void AddField(string fieldName, int val)
        {
            wwwform.AddField(fieldName, val);
        }

        public void AddBinaryData(string fieldName, byte[] val)
        {

            wwwform.AddBinaryData(fieldName, val);
        }
        public void AddBinaryData(string fieldName, byte[] val, string fileName)
        {
            wwwform.AddBinaryData(fieldName, val, fileName);
        }
        public void Submit()
        {
            StartCoroutine(SubmitData());
        }
        public void PostBytes(byte[] data)
        {
            // Only the bytes callback is answered by this path; a Record set up with a text
            // callback still posts and is destroyed, but reports nothing.
            StartCoroutine(PostData(data));
            
        }
        /// <summary>
        /// 用post传输数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected IEnumerator PostData(byte[] data)
        {
            bool isSuccess = false;

            // A byte-array body makes WWW send a POST carrying those bytes.
            www = new WWW(url, data);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                isSuccess = false;
                Debug.Log(www.error);
            }
            else
            {

                isSuccess = true;
                Debug.Log(www.bytes.Length);

            }
            // finally destroys the object even when the callback throws.
            try
            {
                if (CompleteData != null)
                {
                    if (isSuccess)
                    {
                        CompleteData(isSuccess, www.bytes);
                    }
                    else
                    {
                        // On failure the callback gets null rather than partial bytes.
                        CompleteData(isSuccess, null);
                    }

                }
            }
            finally
            {
                www = null;
                CompleteData = null;
                Destroy(this.gameObject);
            }
        }

        protected IEnumerator SubmitData()
        {
            bool isSuccess = false;
            www = new WWW(url, wwwform);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                isSuccess = false;
                Debug.Log(www.error);
            }
            else
            {
                isSuccess = true;
                Debug.Log(www.text);

            }
            if (CompleteStr != null)
            {
                if (isSuccess)
                {
                    CompleteStr(isSuccess, www.text);
                }
                else
                {
                    // Failure passes a fixed message instead of the error text, which is only
                    // logged.
                    CompleteStr(isSuccess, "提交失败");
                }
            }
            www = null;
            CompleteStr = null;
            // Destroying the GameObject ends this one-shot request, so the component is not
            // reused.
            Destroy(this.gameObject);

        }

        /// <summary>
        /// Factory for the form flow; fields are added to the returned Record before Submit.
        /// </summary>
        public static Record CreateRecord(string url, DelegateCompleteString callback)
        {
            GameObject go = new GameObject(url);
            Record rd = go.AddComponent<Record>();
            rd.Init(url, callback);
            return rd;
        }
        public static Record CreateRecord(string url, DelegateCompleteData callback)
        {
            GameObject go = new GameObject(url);
            Record rd = go.AddComponent<Record>();
            rd.Init(url, callback);
            return rd;
        }
    }
}
