/*
 * Moves a UI image from its position to m_targetPos along an animation curve, then enlarges and
 * destroys it. init picks the sprite and calls calDertaPos to capture the start point and offset,
 * which Update then uses every frame.
 */
using UnityEngine;

public class PicMoveByCruve : MonoBehaviour {
    public Vector3 m_targetPos;
    public AnimationCurve m_picMoveCurve;
    private Vector3 m_DertaPos;
    private Vector3 m_ZeroPos;
    private float _f_time;
    public Sprite revive;
    public Sprite sprite;

    /// <summary>
    /// Type 1 shows the revive sprite and type 2 shows the sprite field; any other type leaves the
    /// image as it is. The timer restarts from zero.
    /// </summary>
    public void init(int type)
    {
        calDertaPos();
        _f_time = 0;
        UnityEngine.UI.Image image = this.gameObject.GetComponent<UnityEngine.UI.Image>();
        if (type == 1)
        {
            image.overrideSprite = revive;
        }
        else if (type == 2)
        {
            image.overrideSprite = sprite;
        }
    }

    public void calDertaPos() {
        m_DertaPos.x = m_targetPos.x - this.transform.position.x;
        m_DertaPos.y = m_targetPos.y - this.transform.position.y;
        m_DertaPos.z = m_targetPos.z - this.transform.position.z;
        
        m_ZeroPos.x =this.transform.position.x;
        m_ZeroPos.y = this.transform.position.y;
        m_ZeroPos.z = this.transform.position.z;
    }
    void Update()
    {
        // The clock runs 1.15 times real time, so f_time passes 1.0 at about 0.87 s and passes
        // 1.15, ending the effect, after 1 s.
        const float keyTimeLen = 1.15f;

        _f_time += Time.deltaTime;
        float f_time = _f_time * keyTimeLen;
        float f_curveY = m_picMoveCurve.Evaluate(f_time);
        // Curve values outside 0 to 1 leave the position unchanged, so the object stays between
        // its start and the target.
        if (f_curveY >= 0.0f && f_curveY <= 1.0f)
        {
            float x = m_ZeroPos.x + m_DertaPos.x * f_curveY;
            float y = m_ZeroPos.y + m_DertaPos.y * f_curveY;
            float z = m_ZeroPos.z + m_DertaPos.z * f_curveY;
            this.transform.position = new Vector3(x, y, z);
        }
        if (f_time > 1.0f)
        {
            // Past 1.0 the scale grows 10 percent on each frame, so how fast it grows depends on
            // the frame rate.
            float x = this.transform.localScale.x * 1.1f;
            float y = this.transform.localScale.y * 1.1f;
            float z = this.transform.localScale.z * 1.1f;
            this.transform.localScale = new Vector3(x, y, z);
        }
        if (f_time > keyTimeLen)
        {
            this.gameObject.SetActive(false);
            Destroy(this.gameObject);
        }
    }
}
