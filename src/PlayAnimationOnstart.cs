/*
 * Plays the named clip at start, stopping any other playing clip.
 */
using UnityEngine;

public class PlayAnimationOnstart : MonoBehaviour
{
    public Animation m_anim;
    public string m_name;

    private void Start()
    {
        m_anim.Play(m_name, PlayMode.StopAll);
    }
}
