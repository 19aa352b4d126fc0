using UnityEngine;

/// <summary>
/// 用于提供执行期间框架内部为Mono类
/// </summary>
public class FrameworkHolder : MonoBehaviour
{
}
