// Stand-in for the native PDFToX.dll, a PDF renderer that can't be had: the same exports,
// handing the PDF work on to poppler (poppler-cpp). Built as libPDFToX.so by CDDocument.csproj,
// where Mono finds DllImport("PDFToX.dll").
#include <poppler-document.h>
#include <poppler-page.h>
#include <poppler-page-renderer.h>
#include <poppler-image.h>
#include <cstdio>
#include <string>
#include <vector>

typedef void (*ProgressCallback)(int min, int total, int current);

static std::vector<poppler::document *> documents;

static poppler::document *find(int hPDF)
{
    if (hPDF <= 0 || hPDF > (int)documents.size())
        return nullptr;
    return documents[hPDF - 1];
}

extern "C" {

// A handle above zero, or zero when the file does not open as a PDF.
int OpenPDF(const char *szPDFFileName, const char *szPWD)
{
    std::string password = szPWD ? szPWD : "";
    poppler::document *doc = poppler::document::load_from_file(szPDFFileName, password, password);
    if (!doc)
        return 0;
    documents.push_back(doc);
    return (int)documents.size();
}

int ClosePDF(int hPDF)
{
    poppler::document *doc = find(hPDF);
    if (!doc)
        return 0;
    delete doc;
    documents[hPDF - 1] = nullptr;
    return 1;
}

int GetPageNum(int hPDF)
{
    poppler::document *doc = find(hPDF);
    return doc ? doc->pages() : 0;
}

static int pageSize(int hPDF, int lPage, bool width)
{
    poppler::document *doc = find(hPDF);
    if (!doc || lPage < 1 || lPage > doc->pages())
        return 0;
    poppler::page *page = doc->create_page(lPage - 1);
    poppler::rectf rect = page->page_rect();
    delete page;
    return (int)(width ? rect.width() : rect.height());
}

// Page sizes in points.
int GetPageWidth(int hPDF, int lPage)
{
    return pageSize(hPDF, lPage, true);
}

int GetPageHeight(int hPDF, int lPage)
{
    return pageSize(hPDF, lPage, false);
}

// Renders pages nFrom..nTo (from 1) at the dpi given into <szDir>/<szPrefix>NNNN.jpg and calls
// pfun(min, total, current) after each page. Returns the number of pages written.
int ExportIMG(int hPDF, const char *szDir, const char *szPrefix, int nFormat, int dpiX, int dpiY,
              int nFrom, int nTo, ProgressCallback pfun)
{
    poppler::document *doc = find(hPDF);
    if (!doc)
        return 0;
    if (nFrom < 1)
        nFrom = 1;
    if (nTo > doc->pages())
        nTo = doc->pages();
    poppler::page_renderer renderer;
    renderer.set_render_hint(poppler::page_renderer::antialiasing, true);
    renderer.set_render_hint(poppler::page_renderer::text_antialiasing, true);
    int written = 0;
    for (int current = nFrom; current <= nTo; current++)
    {
        poppler::page *page = doc->create_page(current - 1);
        poppler::image image = renderer.render_page(page, dpiX, dpiY);
        delete page;
        char name[32];
        std::snprintf(name, sizeof(name), "%04d.jpg", current);
        std::string file = std::string(szDir) + "/" + szPrefix + name;
        if (image.is_valid() && image.save(file, "jpeg", dpiX))
            written++;
        if (pfun)
            pfun(nFrom, nTo, current);
    }
    return written;
}

// The renderer's resource folder; poppler finds its own.
int SetRCPath(const char *rcPath)
{
    return 1;
}

}
