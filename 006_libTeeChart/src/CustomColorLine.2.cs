namespace libTeeChart
{
}
