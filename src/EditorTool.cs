/*
 * Empty component whose only trait is its late execution order of 1000.
 */
using UnityEngine;

[DefaultExecutionOrder(1000)]
public class EditorTool : MonoBehaviour
{

}
