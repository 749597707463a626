/*
 * Two enums list the same four feature kinds in the same order, one numbered from 0 and one from
 * 60000, each ending with a count member.
 */
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using VisionFeatures;
using VisionWin;

namespace VisionFeatures
{
    #region 인터페이스구조체열거체 - FeaturesType

    public enum FromIDFeatures
    {
        nFrmBlobID = 60000,
        nFrmLogoID = 60001,
        nFrmOneCodeID = 60002,
        nFrmTwoCodeID = 60003,
        NumberOfFromIDFeatures = 60004,
    }

    public enum FeaturesType
    {
        Blob = 0,
        Logo,
        OneCode,
        TwoCode,
        NumberOfVisionTools,
    }
    #endregion // 인터페이스구조체열거체 - FeaturesType
}
