// Stand-in for the AutoUpdate resource-update service: there is never anything to update, so each
// Update reports the next state of an empty update, up to auEnd. Nothing is downloaded.
using System;

namespace AutoUpdate
{
    public enum AutoUpdateState
    {
        auWaitting,
        auCheckVersionReq,
        auGetZipVerReq,
        auGetResZipReq,
        auGetResListReq,
        auUnZipRes,
        auUpdateFileProcess,
        auFinished,
        auEnd,
    }

    public enum AutoUpdateErrorType
    {
    }

    public class AutoUpdateMgr
    {
        public static AutoUpdateMgr Instance { get; } = new AutoUpdateMgr();

        static readonly AutoUpdateState[] s_emptyUpdate =
        {
            AutoUpdateState.auWaitting, AutoUpdateState.auCheckVersionReq, AutoUpdateState.auGetResListReq,
            AutoUpdateState.auFinished, AutoUpdateState.auEnd,
        };

        int m_next = s_emptyUpdate.Length;

        public Action<AutoUpdateState> OnStateChanged;
        public Action<AutoUpdateErrorType, int> OnError;

        public double TotalDownM => 0;
        public double CurDownM => 0;
        public float DownProcess => 0;

        public void StartAutoUpdate(string url, int retries, int bufferSize)
        {
            m_next = 0;
        }

        public void Update()
        {
            if (m_next < s_emptyUpdate.Length)
            {
                OnStateChanged?.Invoke(s_emptyUpdate[m_next++]);
            }
        }
    }
}
