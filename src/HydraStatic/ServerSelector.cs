/*
 * Button handlers for a server choice screen; each one loads the scene named Main, and Awake and
 * OnResLoad have empty bodies.
 */
using RalriDor;
using HydraStatic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace HydraStatic
{
    public class ServerSelector : MonoBehaviour
    {
        private void Awake()
        {
        }

        private void OnResLoad(bool isFinished)
        {
        }

        public void OnTestServerClick()
        {
            // Loading by name needs Main in the build's scene list and, in the default single
            // mode, unloads the current scenes.
            SceneManager.LoadScene("Main");
        }

        public void OnCloudServerClick()
        {
            SceneManager.LoadScene("Main");
        }

        public void OnXiangServerClick()
        {
            SceneManager.LoadScene("Main");
        }

        public void OnFormalServerClick()
        {
            SceneManager.LoadScene("Main");
        }

        public void OnWangServerClick()
        {
            SceneManager.LoadScene("Main");
        }
    }
}
