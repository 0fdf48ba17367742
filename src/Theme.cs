/*
 * Data for one colour theme: two light colours plus background and effect objects.
 */
using UnityEngine;

public class Theme : MonoBehaviour
{
    public Color m_ThemeLight, m_baseLight;
    public GameObject m_BackGround, m_Effect;
}
