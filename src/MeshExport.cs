/*
 * An empty MonoBehaviour that declares no fields, methods or messages.
 */
using UnityEngine;


public class MeshExport : MonoBehaviour
{
}
