/*
 * NPC event that flies in, drops items and flies out. Init renames the clips to Enter, Drop and
 * Out, starts the entry clip, spawns a random number of item tags held still at hook points, and
 * plays an entry sound. When the Drop clip begins, OnRuningBegin hands the tags to ItemsRoot and
 * turns physics on so they fall.
 */
using UnityEngine;

public class BirdControler : BaseNpcEventControl {

    public GameObject m_objTagTemplate;
    public Transform[ ]  m_EntHookList;
    GameObject[ ] m_EntTagList = null;
    GameObject m_objItemsRoot = null;
    AudioEffect m_EntityIn = null;
    
	protected override void Init()
    {
        base.Init();

        m_objItemsRoot = GameObject.Find( "ItemsRoot" );
        m_strMoveInName  = "Enter";
        m_strRunningName = "Drop";
        m_strMoveOutName = "Out";

        Active( true );
        m_eProceesState = ProceesState.MoveIn;
        if( !animation.IsPlaying( m_strMoveInName ) )
        {
            animation.Play( m_strMoveInName );
        }

        m_EntTagList = new GameObject[ m_EntHookList.Length ];
        //add tag
        int nNumber = Random.Range( 0, m_EntHookList.Length ) + 1;
        for (int i = 0; i < nNumber; i++ )
        {
            m_EntTagList[ i ] = (GameObject)Instantiate(m_objTagTemplate, m_EntHookList[i].position, m_EntHookList[i].rotation);
            // Kinematic with no gravity, so the tags ride along on their hooks instead of falling.
            m_EntTagList[ i ].rigidbody.useGravity = false;
            m_EntTagList[ i ].rigidbody.isKinematic = true;
            m_EntTagList[ i ].transform.parent = m_EntHookList[i];
        }

        // The found sound object is used as a template. The copy is parented to the bird so it
        // follows it and is removed along with it.
        if ( !m_EntityIn )
        {          
            m_EntityIn = GameObject.Find( "3DSound/RandomEventSound/Bird" ).GetComponent< AudioEffect >();
            AudioEffect clsAudioEffect =(AudioEffect) Instantiate(m_EntityIn, gameObject.transform.position, gameObject.transform.rotation);
            clsAudioEffect.transform.parent = gameObject.transform;
            clsAudioEffect.PlaySound();
        }

    }

    protected override void OnRuningBegin()
    {
        base.OnRuningBegin();
        //entity will drop
        for (int i = 0; i < m_EntTagList.Length; i++)
        {
            // Unity's null check skips the hooks that never got a tag.
            if (m_EntTagList[i])
            {
               
                 // Reparenting detaches the tag from the bird before physics is enabled, so it
                 // falls freely.
                 m_EntTagList[ i ].transform.parent = m_objItemsRoot.transform;
                 m_EntTagList[ i ].rigidbody.useGravity = true;
                 m_EntTagList[ i ].rigidbody.isKinematic = false;   
            }
        }

    }

    protected override void OnRuningEnd()
    {
        base.OnRuningEnd();
    }

    
}
