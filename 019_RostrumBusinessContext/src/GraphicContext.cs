/*
 * Holds process-wide display scaling: a toolbar resize ratio that starts at 1.0, and a DPI ratio
 * that reads as 1 until it is set to a nonzero value.
 */
namespace Rostrum.BusinessContext
{
    public class GraphicContext
    {
        public static double ToolBarResizeRatio = 1.0d;

        private static float m_DPIRatio;

        public static float DPIRatio
        {
            get
            {
                if (m_DPIRatio == 0)
                {
                    return 1;
                }
                else
                {
                    return m_DPIRatio;
                }
            }
            set { m_DPIRatio = value; }
        }
    }
}
