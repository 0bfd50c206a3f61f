// Stand-in for PowerPoint's interop types (a host program that is not rebuilt here): only the
// members that PPTToImageForm calls, declared as the interfaces they are. Nothing implements them;
// the form obtains PowerPoint through its CLSID, which fails where PowerPoint is not installed.
using System.Collections;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;

    public interface Application
    {
        Presentations Presentations { get; }
        void Quit();
    }

    public interface Presentations
    {
        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    public interface Presentation
    {
        Slides Slides { get; }
        void Close();
    }

    public interface Slides : IEnumerable
    {
        int Count { get; }
    }

    public interface Slide
    {
        void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight);
    }
}
