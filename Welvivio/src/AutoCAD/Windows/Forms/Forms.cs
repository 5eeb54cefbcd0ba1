// This product's forms namespace, aliased as HAWinForms by the civil wrappers; none of its types
// is in this part.
namespace Welvivio.AutoCAD.Windows.Forms
{
}
