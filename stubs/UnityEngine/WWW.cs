// Stand-in for Unity's WWW, written for this project's host; not Unity's code. It really reads
// file:// URLs and fetches http:// ones, on a worker thread; a coroutine that yields it resumes
// once it is done.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWW : YieldInstruction, IDisposable
    {
        private volatile bool m_Done = false;
        private byte[] m_Bytes;
        private string m_Error;
        private AssetBundle m_AssetBundle;
        private HttpWebRequest m_Request;

        public WWW(string url)
        {
            this.url = url;
            ThreadPool.QueueUserWorkItem(delegate { Fetch(); });
        }

        public string url { get; private set; }

        public bool isDone { get { return m_Done; } }

        public string error { get { return m_Done ? m_Error : null; } }

        public byte[] bytes { get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; } }

        /// <summary>The body as UTF-8, without a byte-order mark.</summary>
        public string text
        {
            get
            {
                if (!m_Done)
                    return null;
                string s = Encoding.UTF8.GetString(bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        /// <summary>The body read as a bundle; null, with an error logged, if it is none.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_AssetBundle == null && m_Done && m_Error == null)
                {
                    m_AssetBundle = AssetBundle.FromBytes(m_Bytes);
                    if (m_AssetBundle == null)
                        Debug.LogError("The asset bundle '" + url + "' can't be loaded because it is not a valid asset bundle.");
                }
                return m_AssetBundle;
            }
        }

        public void Dispose()
        {
            HttpWebRequest request = m_Request;
            if (request != null)
                request.Abort();
        }

        private void Fetch()
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    m_Bytes = File.ReadAllBytes(uri.LocalPath);
                }
                else
                {
                    m_Request = (HttpWebRequest)WebRequest.Create(uri);
                    m_Request.Proxy = null;
                    using (HttpWebResponse response = (HttpWebResponse)m_Request.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    using (MemoryStream memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        m_Bytes = memory.ToArray();
                    }
                }
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                m_Error = response != null ? (int)response.StatusCode + " " + response.StatusDescription : e.Message;
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
            m_Done = true;
        }
    }
}
