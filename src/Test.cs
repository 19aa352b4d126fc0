/*
 * Switches the _EMISSION shader keyword of m_mat on with F1 and off with F2, checked each frame.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	public Test()
	{
	}

    public Material m_mat;

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.F1))
        {
            m_mat.EnableKeyword("_EMISSION");
        }

        if (Input.GetKeyDown(KeyCode.F2))
        {
            m_mat.DisableKeyword("_EMISSION");
        }
    }
         
}
