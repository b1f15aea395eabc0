/*
 * Links this object's visibility to its nearest SceneItemParent and its own Animation. When any
 * camera starts to see this object's renderer, the parent gets SenRenderEvent(true) and the
 * Animation is enabled. When no camera sees it any more, both are switched off.
 */
using UnityEngine;
/// <summary>
/// camera render character current
/// add to main character from editor
/// </summary>
public class CreameRenderCharacter : MonoBehaviour
{
    private SceneItemParent m_sceneItemParent;
    private Animation m_animation;

    void Awake()
    {
        m_animation = transform.GetComponent<Animation>();
    }

    void OnBecameVisible()
    {
        Transform tranform = transform;

        // Walks up from this transform until a SceneItemParent is found or the root is reached. At
        // the root the lookup below yields null, so no event is sent, and the Animation is still
        // toggled.
        while(null == tranform.GetComponent<SceneItemParent>())
        {
            if(null == tranform.parent)
            {
                break;
            }
            tranform = tranform.parent;
        }
        m_sceneItemParent = tranform.GetComponent<SceneItemParent>();
        if(null != m_sceneItemParent)
        {
            m_sceneItemParent.SenRenderEvent(true);
        }
        if(null != m_animation)
        {
            m_animation.enabled = true;
        }
    }

    void OnBecameInvisible()
    {
        Transform tranform = transform;

        while (null == tranform.GetComponent<SceneItemParent>())
        {
            if (null == tranform.parent)
            {
                break;
            }
            tranform = tranform.parent;
        }
        m_sceneItemParent = tranform.GetComponent<SceneItemParent>();
        if (null != m_sceneItemParent)
        {
            m_sceneItemParent.SenRenderEvent(false);
        }
        if (null != m_animation)
        {
            m_animation.enabled = false;
        }
    }
}
