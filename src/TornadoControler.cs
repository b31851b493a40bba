/*
 * Sets up the tornado event with enter, rotation and exit animation names, starts the enter
 * animation and attaches a copy of the scene's tornado sound.
 */
using UnityEngine;

public class TornadoControler : BaseNpcEventControl {

    AudioEffect m_EntityIn;

    protected override void Init()
    {
        base.Init();
        m_strMoveInName = "Enter";
        m_strRunningName = "Rotation";
        m_strMoveOutName = "Out";
        base.Active(true);
        m_eProceesState = ProceesState.MoveIn;
        if (!gameObject.animation.IsPlaying(m_strMoveInName))
        {
            gameObject.animation.Play(m_strMoveInName);
        }


        if (!m_EntityIn)
        {
            m_EntityIn = GameObject.Find("3DSound/RandomEventSound/Tornado").GetComponent<AudioEffect>();
            // The copy is parented to the tornado so it follows it, and PlaySound makes it destroy
            // itself once playback ends.
            AudioEffect clsTornadoSound = (AudioEffect)GameObject.Instantiate(m_EntityIn, this.gameObject.transform.position, this.gameObject.transform.rotation);
            clsTornadoSound.transform.parent = this.gameObject.transform;
            clsTornadoSound.PlaySound();
        }
    } 
    
}
