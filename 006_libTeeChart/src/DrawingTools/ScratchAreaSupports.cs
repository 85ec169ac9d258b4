using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Functions;


namespace libTeeChart.DrawingTools
{
}
