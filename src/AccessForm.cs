using System.IO.Ports;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

namespace Calvelin.Scaner.SS {
}
