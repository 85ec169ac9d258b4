using DALRIREX.Chart;

namespace libTeeChart
{
}
