/*
 * Runs three passes over the captured names in a fixed order: CalculateScorePoints, then
 * BuildParsedNameTrees with the parameter bag, then CalculateAllScorePoints.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    internal class AnalyticsCore
    {
        internal static void Conclude(List<CaptureNameData>
            finalCaptureNames, ParamBagData paramBagData)
        {
            PointsNameCalculatorConceptG4.CalculateScorePoints(finalCaptureNames);
            ParsedNameTreesBuilder.BuildParsedNameTrees(finalCaptureNames, paramBagData);
            PointScoreBuilderG4.CalculateAllScorePoints(finalCaptureNames);
        }
    }
}
