/*
 * Static helpers for whole-file reads and writes. The read methods catch any exception, log its
 * message and return null, so callers must check for null. WriteFile does nothing for an empty
 * path or null data.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 文件辅助类.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 写入文件.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        public static void WriteFile(string path, byte[] data)
        {
            if (string.IsNullOrEmpty(path) || data == null)
            {
                return;
            }
            // Creates the file, or replaces its contents if it already exists.
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// 获取文件的图片.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Texture2D GetFileTexture2D(string path)
        {
            byte[] data = null;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
                return null;
            }

            // Starts empty; LoadImage then resizes the texture to the decoded PNG or JPG
            // dimensions.
            Texture2D tex = new Texture2D(0, 0);
            tex.LoadImage(data);
            return tex;
        }

        /// <summary>
        /// 获取文件文本内容.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetFileText(string path)
        {
            byte[] data = null;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
                return null;
            }

            // Decodes the bytes as UTF-8.
            return Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// 获取文件所有的字节.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] GetFileBytes(string path)
        {
            byte[] data = null;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
                return null;
            }

            return data;
        }
    }
}
