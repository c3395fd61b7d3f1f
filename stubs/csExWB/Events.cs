// 替代品（stand-in）：csExWB 浏览器控件的事件委托和参数，只含 MainForm 读写的字段。
namespace csExWB
{
    public delegate void DocumentCompleteEventHandler(object sender, DocumentCompleteEventArgs e);
    public delegate void BeforeNavigate2EventHandler(object sender, BeforeNavigate2EventArgs e);
    public delegate void NavigateErrorEventHandler(object sender, NavigateErrorEventArgs e);
    public delegate void ProgressChangeEventHandler(object sender, ProgressChangeEventArgs e);
    public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);
    public delegate void SecurityProblemEventHandler(object sender, SecurityProblemEventArgs e);
    public delegate void ScriptErrorEventHandler(object sender, ScriptErrorEventArgs e);
    public delegate void FileDownloadExEventHandler(object sender, FileDownloadExEventArgs e);
    public delegate void FileDownloadExEndEventHandler(object sender, FileDownloadExEndEventArgs e);
    public delegate void FileDownloadExProgressEventHandler(object sender, FileDownloadExProgressEventArgs e);
    public delegate void FileDownloadExErrorEventHandler(object sender, FileDownloadExErrorEventArgs e);

    public class DocumentCompleteEventArgs : System.EventArgs
    {
        public string url;
    }

    public class BeforeNavigate2EventArgs : System.ComponentModel.CancelEventArgs
    {
        public string url;
        public string targetframename;
        public string headers;
        public object postdata;
        public bool istoplevel;
    }

    public class NavigateErrorEventArgs : System.ComponentModel.CancelEventArgs
    {
        public string url;
        public IfacesEnumsStructsClasses.WinInetErrors statuscode;
    }

    public class ProgressChangeEventArgs : System.EventArgs
    {
        public int progress;
        public int progressmax;
    }

    public class ContextMenuEventArgs : System.EventArgs
    {
    }

    public class SecurityProblemEventArgs : System.EventArgs
    {
        public int problem;
        public bool handled;
        public int retvalue;
    }

    public class ScriptErrorEventArgs : System.EventArgs
    {
        public string url;
        public string errorMessage;
        public int errorCode;
        public int lineNumber;
        public int characterNumber;
        public bool continueScripts;
    }

    public class FileDownloadExEventArgs : System.ComponentModel.CancelEventArgs
    {
        public string m_URL;
        public string m_RedirectedUrl;
    }

    public class FileDownloadExEndEventArgs : System.EventArgs
    {
    }

    public class FileDownloadExProgressEventArgs : System.EventArgs
    {
    }

    public class FileDownloadExErrorEventArgs : System.EventArgs
    {
        public string m_URL;
        public string m_ErrorMsg;
    }
}
