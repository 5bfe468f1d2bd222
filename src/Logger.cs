/*
 * Gathers text from the static Log into one shared buffer and shows it in an editable text area,
 * so edits made there replace the buffer.
 */
using UnityEngine;

/// <summary>
/// 日志输出.
/// </summary>
public class Logger : MonoBehaviour
{
    private static string m_content = string.Empty;
    public static void Log(string text)
    {
        // Each entry ends with CRLF.
        m_content += text + "\r\n";
    }

    private void OnGUI()
    {
        m_content = GUILayout.TextArea(m_content);
    }
}
