/*
 * Holds a fixed table of two float parameters per level and serves them by level number. The
 * static constructor pairs s_para1 and s_para2 entry by entry into ConvData objects keyed from 1,
 * so the first entries belong to level 1. Find returns the pair for a level or null, and GetCount
 * reports how many levels were built, which equals the length of s_para1.
 */
using System.Collections.Generic;

namespace RalriDor
{
    public static class ConvDataMgr
    {
        /// <summary>
        /// Entry i belongs to level i + 1, and this array's length sets the number of levels.
        /// </summary>
        private static readonly float[] s_para1 = {
		1,.8f,.68f,.6f,.543f,.5f,.467f,.44f,.418f,.4f,.385f,
		.371f,.36f,.35f,.341f,.333f,.326f,.32f,.314f,.309f,.304f,.3f,.296f,.292f,.289f,
		.286f,.283f,.28f,.277f,.275f,.273f,.271f,.269f,.267f,.265f,.263f,.261f,.259f,.257f,
		.255f,.253f,.251f,.249f,.247f,.245f,.243f,.241f,.239f,.237f,.235f,.233f,.231f,.229f,
		.227f,.225f,.223f,.221f,.219f,.217f,.215f,.213f,.211f,.209f,.207f,.205f,.203f,
		.201f,.199f,.197f,.195f,.193f,.191f,.189f,.187f,.185f,.183f,.181f,.179f,
		.177f,.175f,.173f,.171f,.169f,.167f,.165f,.163f,.161f,.159f,.157f,.155f,.153f,
		.151f,.149f,.147f,.145f,.143f,.141f,.139f,.137f,.135f,.133f,.131f,.129f,.127f,.125f,.123f,.121f,.119f,
		.117f,.115f,.113f,.111f,.109f,.107f,.105f,.103f,.101f,.099f,.097f,.095f,.093f,.091f,.089f,
		.087f,.085f,.083f,.081f, .080f,.079f,.078f,.077f,.076f,.075f,.074f,.073f,.072f,.071f,.070f,
		.069f,.068f,.067f,.066f,.065f,.064f,.063f,.062f,.061f,.060f,.059f,.058f,.057f,.056f,.055f,
		.054f,.053f,.052f,.051f,.050f,.049f,.048f,.047f,.046f,.045f,.044f,.043f,.042f,.041f,.040f,
		.039f,.038f,.037f,.036f,.035f,.034f,.033f,.032f,.031f,.030f,.029f,.028f,.027f,.026f,.025f,.024f,
		.023f,.022f,.021f,.020f,.019f,.018f,.017f,.016f,.015f,.014f,.013f,.012f,.011f,.010f,.009f,.008f	};

        /// <summary>
        /// Read at the same index as s_para1, so it needs at least as many entries, or the static
        /// constructor throws and the first use of the class fails with
        /// TypeInitializationException.
        /// </summary>
        private static readonly float[] s_para2 = {
		1,1.8f,2.48f,3.08f,3.623f,4.123f,4.59f,5.03f,5.448f,5.848f,6.233f,6.604f,6.964f,7.314f,7.655f,7.988f,8.314f,8.634f,8.948f,9.257f,
		9.561f,9.861f,10.157f,10.449f,10.738f,11.024f,11.307f,11.587f,11.864f,12.139f,12.412f,12.683f,12.952f,13.219f,13.484f,13.747f,
		14.008f,14.267f,14.524f,14.779f,15.032f,15.283f,15.532f,15.779f,16.024f,16.267f,16.508f,16.747f,16.984f,17.219f,17.452f,
		17.683f,17.912f,18.139f,18.364f,18.587f,18.808f,19.027f,19.244f,19.459f,19.672f,19.883f,20.092f,20.299f,20.504f,20.707f,20.908f,21.107f,
		21.304f,21.499f,21.692f,21.883f,22.072f,
		22.259f,22.444f,22.627f,22.808f,22.987f,23.164f,23.339f,23.512f,23.683f,23.852f,
		24.019f,24.184f,24.347f,24.508f,24.667f,24.824f,24.979f,25.132f,25.283f,25.432f,
		25.579f,25.724f,25.867f,26.008f,26.147f,26.284f,26.419f,26.552f,26.683f,26.812f,
		26.939f,27.064f,27.187f,27.308f,27.427f,27.544f,27.659f,27.772f,27.883f,27.992f,28.099f,28.204f,28.307f,
		28.408f,28.507f,28.604f,28.699f,28.792f,28.883f,28.972f,29.059f,29.144f,29.227f,29.308f,29.388f,29.467f,
		29.545f,29.622f,29.698f,29.773f,29.847f,29.920f,29.992f,30.063f,30.133f,30.202f,30.270f,30.337f,30.403f,30.468f,30.532f,30.595f,30.657f,
		30.718f,30.778f,30.837f,30.895f,30.952f,31.008f,31.063f,31.117f,31.170f,31.222f,31.273f,31.323f,31.372f,
		31.420f,31.467f,31.513f,31.558f,31.602f,31.645f,31.687f,31.728f,31.768f,31.807f,31.845f,31.882f,31.918f,
		31.953f,31.987f,32.020f,32.052f,32.083f,32.113f,32.142f,32.170f,32.197f,32.223f,32.248f,32.272f,
		32.295f,32.317f,32.338f,32.358f,32.377f,32.395f,32.412f,32.428f,32.443f,32.457f,32.470f,32.482f,32.493f,
		32.503f,32.512f,32.520f	};

        /// <summary>
        /// Ascending thresholds; the last equals s_exInterval.
        /// </summary>
        public static readonly int[] s_intervals = { 200, 100000, 1000000, 5000000 };
        public static readonly int s_exInterval = 5000000;

        /// <summary>
        /// Find hands out the shared stored instance, so a caller changing a field changes it for
        /// every later Find of that level.
        /// </summary>
        public class ConvData
        {
            public float para1;
            public float para2;
            public ConvData(float p1, float p2)
            {
                para1 = p1;
                para2 = p2;
            }
        }

        /// <summary>
        /// Filled in the static constructor, which runs before any static member is first used.
        /// </summary>
        private static Dictionary<int, ConvData> m_allConvData = new Dictionary<int, ConvData>();
        static ConvDataMgr()
        {
            m_allConvData = new Dictionary<int, ConvData>();

            int levelCount = s_para1.Length;
            for (int i = 0; i < levelCount; i++)
            {
                m_allConvData.Add(i + 1, new ConvData(s_para1[i], s_para2[i]));
            }
        }

        public static ConvData Find(int level)
        {
            ConvData data;
            // TryGetValue leaves data null for a missing level, so Find(0) or a level past
            // GetCount() returns null instead of throwing, and callers must check. Example:
            // Find(1) returns para1 1 and para2 1, the first entries of each array.
            m_allConvData.TryGetValue(level, out data);
            return data;
        }

        public static int GetCount()
        {
            return m_allConvData.Count;
        }
    }
}
