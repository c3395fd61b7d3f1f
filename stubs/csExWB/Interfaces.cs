// 替代品（stand-in）：csExWB 附带的 IfacesEnumsStructsClasses 和 IE 的 mshtml 中 MainForm 用到的类型。
// mshtml 的类型只为 MainForm 的框架分支而声明；替代的浏览器不加载框架，那个分支在这里不会走到。
namespace IfacesEnumsStructsClasses
{
    public enum TextSizeWB
    {
        Smallest = 0,
        Smaller = 1,
        Medium = 2,
        Larger = 3,
        Largest = 4
    }

    public enum DOCHOSTUIDBLCLK
    {
        DEFAULT = 0,
        SHOWPROPERTIES = 1,
        SHOWCODE = 2
    }

    public enum tagREADYSTATE
    {
        READYSTATE_UNINITIALIZED = 0,
        READYSTATE_LOADING = 1,
        READYSTATE_COMPLETE = 4
    }

    /// <summary>HTTP 状态和 WinInet 错误码</summary>
    public enum WinInetErrors
    {
        HTTP_STATUS_CONTINUE = 100,
        HTTP_STATUS_OK = 200,
        HTTP_STATUS_ACCEPTED = 202,
        HTTP_STATUS_REDIRECT = 302,
        HTTP_STATUS_FORBIDDEN = 403,
        HTTP_STATUS_SERVER_ERROR = 500,
        HTTP_STATUS_SERVICE_UNAVAIL = 503,
        /// <summary>没有服务器应答</summary>
        ERROR_INTERNET_CANNOT_CONNECT = 12029
    }

    public interface IHTMLDocument2
    {
        string title { get; }
    }

    public interface IWebBrowser2
    {
        void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
        object Document { get; }
    }
}

namespace mshtml
{
    public interface HTMLDocument
    {
        IHTMLWindow2 parentWindow { get; }
        IHTMLElement activeElement { get; }
    }

    public interface IHTMLWindow2
    {
        FramesCollection frames { get; }
    }

    public interface FramesCollection
    {
        int length { get; }
        object item(ref object pvarIndex);
    }

    public interface HTMLWindow2Class
    {
        IHTMLFrameBase frameElement { get; }
        string name { get; set; }
    }

    public interface IHTMLFrameBase
    {
        string name { get; }
        string src { get; }
    }

    public interface IHTMLElement
    {
        string tagName { get; }
    }

    public interface HTMLIFrameClass
    {
        string src { get; }
    }
}
