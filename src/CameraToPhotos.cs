/*
 * Captures webcam frames at a fixed interval and saves each one as a PNG, with an on-screen
 * settings window and play controls. Start asks for webcam permission and builds a WebCamTexture,
 * but capture waits until Play sets m_isPlay. While playing, Update counts elapsed time and, every
 * RateTime seconds, copies the current frame into a Texture2D and writes it under
 * FilePath/FileName. The settings window edits the interval, paths and camera size. Apply rebuilds
 * the camera texture, and Play must be pressed again before capture resumes.
 */
using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// 获取摄像头视频并转化为图片
/// </summary>
public class CameraToPhotos : MonoBehaviour
{

    /// <summary>
    /// Stays null until InitWebCamera gets permission and finds a device, so Play, Pause, Stop and
    /// OnGUI all check it first.
    /// </summary>
    private WebCamTexture m_WebCamTex;
    private string m_DeviceName;
    /// <summary>
    /// Gates capture in Update. Play sets it, and Pause and Stop clear it.
    /// </summary>
    private bool m_isPlay;
    /// <summary>
    /// Number used in the next file name; it is post-incremented on each save and reset to 0 by
    /// Apply, so a new run overwrites files from _0 onward.
    /// </summary>
    private int id;
    /// <summary>
    /// Holds only the most recent captured frame. The previous texture is destroyed before a new
    /// one is made, so repeated captures do not pile up textures.
    /// </summary>
    private Texture2D m_procTexture;
    /// <summary>
    /// Seconds accumulated since the last saved frame.
    /// </summary>
    private float m_changeTime;

    public float RateTime = 1.0f;
    /// <summary>
    /// Text buffers for the settings window; they are refilled from the numeric fields on every
    /// draw.
    /// </summary>
    private string rateTime = string.Empty;

    public string FilePath = "Photo";
    public string FileName = "Test";

    public int Width = 400;
    private string width = string.Empty;

    public int Height = 400;
    private string height = string.Empty;

    public int Fps = 10;
    private string fps = string.Empty;

    private bool m_isSetting = true;

    /// <summary>
    /// Settings window rectangle. GUILayout.Window returns the moved rectangle, and storing it back
    /// keeps the window where it was dragged.
    /// </summary>
    private Rect rect = new Rect(0, 0, 200, 400);

    /// <summary>
    /// 初始化摄像头
    /// </summary>
    /// <returns></returns>
    IEnumerator InitWebCamera()
    {
        // Waits until the permission prompt is answered. If access is denied, no texture is
        // created and Play has nothing to start.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            WebCamDevice[] devices = WebCamTexture.devices;
            if (devices.Length == 0)
            {
                Debug.Log("not have camera device!");
                yield break;
            }
            // Only a single device assigns m_DeviceName; with several devices, whatever name was
            // held before is passed on.
            if (devices.Length == 1)
            {
                m_DeviceName = devices[0].name;
            }

            // The texture is created but not started, so frames flow only after Play. Width,
            // Height and Fps are requested values; Update reads the real size back from the
            // texture.
            m_WebCamTex = new WebCamTexture(m_DeviceName, Width, Height, Fps);
        }

        yield return null;
    }

    // Use this for initialization
    void Start()
    {
        // Keeps Update running while the application is unfocused, so captures continue in the
        // background.
        Application.runInBackground = true;
        StartCoroutine(InitWebCamera());
    }

    // Update is called once per frame
    void Update()
    {
        if (m_isPlay)
        {
            m_changeTime += Time.deltaTime;
            // With RateTime 1.0 at 60 frames per second, about 60 frames add up before one save.
            // Resetting to zero discards any overshoot rather than carrying it over.
            if (m_changeTime >= RateTime)
            {
                // The directories are checked on every capture, so a FilePath or FileName edited
                // in the settings window takes effect at the next save.
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }

                if (!Directory.Exists(FilePath + "/" + FileName))
                {
                    Directory.CreateDirectory(FilePath + "/" + FileName);
                }

                if (m_procTexture != null)
                {
                    Destroy(m_procTexture);
                }
                // Sized from the camera's actual dimensions so the GetPixels32 array fits exactly.
                m_procTexture = new Texture2D(m_WebCamTex.width, m_WebCamTex.height);
                m_procTexture.SetPixels32(m_WebCamTex.GetPixels32());
                m_procTexture.Apply();

                byte[] content = m_procTexture.EncodeToPNG();
                // For example, FilePath "Photo", FileName "Test" and id 3 give
                // Photo/Test/Test_3.png, and id then becomes 4. A relative FilePath resolves
                // against the working directory.
                File.WriteAllBytes(string.Format("{0}/{1}/{2}_{3}.png", FilePath,
                    FileName,
                    FileName,
                    (id++).ToString()), content);

                m_changeTime = 0.0f;
            }
        }
    }

    /// <summary>
    /// 开始播放
    /// </summary>
    public void Play()
    {
        if (m_WebCamTex != null)
        {
            m_WebCamTex.Play();
            m_isPlay = true;
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        if (m_WebCamTex != null)
        {
            m_WebCamTex.Pause();
            m_isPlay = false;
        }
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        if (m_WebCamTex != null)
        {
            m_WebCamTex.Stop();
            m_isPlay = false;
        }
    }

    /// <summary>
    /// 窗口
    /// </summary>
    /// <param name="id"></param>
    private void Windows(int id)
    {
        // The fields are turned into text on every call, so each box shows the current value and
        // an edit is parsed back on the same frame.
        rateTime = RateTime.ToString();
        fps = Fps.ToString();
        width = Width.ToString();
        height = Height.ToString();

        GUILayout.BeginVertical();

        GUILayout.BeginHorizontal();
        GUILayout.Label("RateTime:");
        rateTime = GUILayout.TextArea(rateTime);
        if (!string.IsNullOrEmpty(rateTime))
        {
            // float.Parse throws on text such as "1a", which stops the rest of the window from
            // drawing that frame; the same holds for the int fields below.
            RateTime = float.Parse(rateTime);
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("FilePath:");
        FilePath = GUILayout.TextArea(FilePath);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("FileName:");
        FileName = GUILayout.TextArea(FileName);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Fps:");
        fps = GUILayout.TextArea(fps);
        if (!string.IsNullOrEmpty(fps))
        {
            // A new Fps, Width or Height reaches the camera only when Apply rebuilds the texture.
            Fps = int.Parse(fps);
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Width:");
        width = GUILayout.TextArea(width);
        if (!string.IsNullOrEmpty(width))
        {
            Width = int.Parse(width);
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Height:");
        height = GUILayout.TextArea(height);
        if (!string.IsNullOrEmpty(height))
        {
            Height = int.Parse(height);
        }
        GUILayout.EndHorizontal();

        if (GUILayout.Button("Apply"))
        {
            // Restarts the file numbering, stops the old texture and requests a new one with the
            // edited size and rate. Because Stop clears m_isPlay, capture stays off until Play is
            // pressed.
            id = 0;
            Stop();
            StartCoroutine(InitWebCamera());
        }
        GUILayout.EndVertical();
    }

    private void OnGUI()
    {
        if (m_isSetting)
        {
            rect = GUILayout.Window(0, rect, Windows, "Setting");
        }

        // Three 100-pixel buttons are centred at the top of the screen, spanning from
        // Screen.width/2-150 to Screen.width/2+150.
        if (GUI.Button(new Rect(Screen.width / 2 - 150, 0, 100, 30), "开始"))
        {
            Play();
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 50, 0, 100, 30), "暂停"))
        {
            Pause();
        }
        if (GUI.Button(new Rect(Screen.width / 2 + 50, 0, 100, 30), "停止"))
        {
            Stop();
        }

        if (m_WebCamTex != null)
        {
            // Draws the live feed at its real size, centred on the screen.
            GUI.DrawTexture(new Rect(
                Screen.width / 2 - m_WebCamTex.width / 2,
                Screen.height / 2 - m_WebCamTex.height / 2,
                m_WebCamTex.width,
                m_WebCamTex.height),
                m_WebCamTex);
        }
    }
}
