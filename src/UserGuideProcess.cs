/*
 * Runs the first-play tutorial as a sequence of panels. Awake fills the panel labels with
 * localized text from Lgg. For languages other than Chinese it also moves and resizes the labels,
 * and for Chinese it rescales each speech bubble instead. Start shows only the first panel, and
 * each OnNextStep sent up from NextButtonEvent hides the current panel and shows the next. After
 * the last panel, the guide flag is cleared and the Game1 scene loads.
 */
using UnityEngine;

public class UserGuideProcess : MonoBehaviour
{
    private int m_nCurStepIndex;
    public BaseMenu[]  m_lstGuidPanle;
	
    void Awake()
    {
        // Every label is found by a full scene path under this root. If any panel or label object
        // is renamed, GameObject.Find returns null and the GetComponent call after it throws.
        string panlePath = "UI Root (2D)/UIRoot/UIPanel/UserGuideProcess/";
       
        
        // Any language other than CN replaces each label's text, position and line width. The CN
        // branch below keeps the scene layout and sets the text only.
        if (Lgg.s_LanguageType != Lgg.LanguageType.CN)
        {
            UILabel l;

	        l = GameObject.Find(panlePath+"Panel1/dialogue").GetComponent<UILabel>();
	        // Lgg.LggA is indexed by the int value of each LggID, so the table order must match
	        // that enum.
	        l.text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p1_dialogue_Lable];
	        l.transform.localPosition = new Vector3(-136.548f, 257.943f, -1);
	        // lineWidth caps the label width, so text longer than 300 wraps onto more lines.
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel2/dialogue").GetComponent<UILabel>();
	        // The four leading spaces indent the first line of the text.
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p2_dialogue_Lable];
	        l.transform.localPosition = new Vector3(-174.6793f, 271.3144f, -0.9999999f);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel3/dialogue1").GetComponent<UILabel>();
	        l.text = "    "+ Lgg.LggA[(int)Lgg.LggID.gm_ugp_p3_dialogue1_Lable];
	        l.transform.localPosition = new Vector3(-171.6704f, 294.7191f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel3/dialogue2").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p3_dialogue2_Lable];
	        l.transform.localPosition = new Vector3(-168.0505f, 263.7381f, -0.9999999f);
	        l.lineWidth = 300; 

	        l = GameObject.Find(panlePath + "Panel3/dialogue3").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p3_dialogue3_Lable];
	        l.transform.localPosition = new Vector3(-170.0504f, 206.3666f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel4/dialogue1").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p4_dialogue1_Lable];
	        l.transform.localPosition = new Vector3(-172.9872f, 275.6803f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel5/dialogue1").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p5_dialogue1_Lable];
	        l.transform.localPosition = new Vector3(-182.0258f, 261.8244f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel6/dialogue1").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p6_dialogue1_Lable];
	        l.transform.localPosition = new Vector3(-170.517f, 48.47345f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel7/dialogue1").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p7_dialogue1_Lable];
	        l.transform.localPosition = new Vector3(-148.0114f, 67.68425f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel8/dialogue1").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p8_dialogue1_Lable];
	        l.transform.localPosition = new Vector3(-168.2654f, 261.5789f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel9/dialogue").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p9_dialogue1_Lable];
	        l.transform.localPosition = new Vector3(-163.5092f, 267.8595f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel1/  tishiLable").GetComponent<UILabel>();
            l.text = "    " + Lgg.LggA[(int)Lgg.LggID.gm_ugp_p1_tishi_Lable];
	        // The TopLeft pivot anchors the label at its top-left corner, so the position below
	        // places that corner and the text grows right and down.
	        l.pivot = UIWidget.Pivot.TopLeft;
	        l.transform.localPosition = new Vector3(-112.4823f, -103.000f, -1);
	        l.lineWidth = 300;

	        l = GameObject.Find(panlePath + "Panel4/dialogue2").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p4_dialogue2_Lable];
	        l.pivot = UIWidget.Pivot.TopLeft;
	        // This label gets a new pivot and position but keeps the line width it has in the
	        // scene.
	        l.transform.localPosition = new Vector3(-11.13292f, 383.9453f, -1);        

	        l = GameObject.Find(panlePath + "Panel5/dialogue2").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p5_dialogue2_Lable];
	        l.transform.localPosition = new Vector3(177.3012f, 269.4604f, -1);
	        // A width of 150 here, as for Panel8 dialogue2, wraps the text sooner than the 300
	        // used for the main dialogues.
	        l.lineWidth = 150;
	        l.pivot = UIWidget.Pivot.TopLeft;

	        l = GameObject.Find(panlePath + "Panel7/dialogue2").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p7_dialogue2_Lable];
	        l.pivot = UIWidget.Pivot.TopLeft;
	        l.transform.localPosition = new Vector3(59.91531f, 364.5752f, -1);
	        l.lineWidth = 250;

	        l = GameObject.Find(panlePath + "Panel8/dialogue2").GetComponent<UILabel>();
	        l.text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p8_dialogue2_Lable];
	        l.transform.localPosition = new Vector3(177.3012f, 269.4604f, -1);
	        l.lineWidth = 150;
	        l.pivot = UIWidget.Pivot.TopLeft;
        }
        else
        {
            // Panels 1 to 9 each have a paoPao object, which is scaled to 342 by 162 only in the
            // CN branch.
            for (int i = 1; i <10;i++ )
            {
		        GameObject.Find(panlePath+"Panel"+(i).ToString()+"/"+"paoPao").transform.localScale=new Vector3(342,162,1);
            }

            GameObject.Find(panlePath + "Panel1/dialogue").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p1_dialogue_Lable];
	        GameObject.Find(panlePath + "Panel2/dialogue").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p2_dialogue_Lable];
	        GameObject.Find(panlePath + "Panel3/dialogue1").GetComponent<UILabel>().text = "    "+ Lgg.LggA[(int)Lgg.LggID.gm_ugp_p3_dialogue1_Lable];
	        GameObject.Find(panlePath + "Panel3/dialogue2").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p3_dialogue2_Lable];
	        // Panel3 dialogue3 gets no leading indent here, unlike in the other branch.
	        GameObject.Find(panlePath + "Panel3/dialogue3").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p3_dialogue3_Lable];
	        GameObject.Find(panlePath + "Panel4/dialogue1").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p4_dialogue1_Lable];
	        GameObject.Find(panlePath + "Panel5/dialogue1").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p5_dialogue1_Lable];
	        GameObject.Find(panlePath + "Panel7/dialogue1").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p7_dialogue1_Lable];
	        GameObject.Find(panlePath + "Panel8/dialogue1").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p8_dialogue1_Lable];
	        GameObject.Find(panlePath + "Panel9/dialogue").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p9_dialogue1_Lable];

	        GameObject.Find(panlePath + "Panel5/dialogue2").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p5_dialogue2_Lable];
	        GameObject.Find(panlePath + "Panel8/dialogue2").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p8_dialogue2_Lable];

	        GameObject.Find(panlePath + "Panel1/  tishiLable").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p1_tishi_Lable];
	        GameObject.Find(panlePath + "Panel4/dialogue2").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p4_dialogue2_Lable];
	        GameObject.Find(panlePath + "Panel7/dialogue2").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.gm_ugp_p7_dialogue2_Lable];
        }

        // Panel6 dialogue1 is set for both languages here. In the non-CN branch this repeats the
        // text already set above, and the CN branch has no other assignment for it.
        GameObject.Find(panlePath + "Panel6/dialogue1").GetComponent<UILabel>().text = "    "+Lgg.LggA[(int)Lgg.LggID.gm_ugp_p6_dialogue1_Lable];


        // 返回按钮
        UISprite skipBackground = GameObject.Find(panlePath + "Panel1/skipBtn/Background").GetComponent<UISprite>();
        // The Lgg helpers set the skip button's background sprite and its image button, for every
        // language.
        Lgg.setSprite(skipBackground);

        UIImageButton uiImageButton = GameObject.Find(panlePath + "Panel1/skipBtn").GetComponent<UIImageButton>();
        Lgg.setImageButton(uiImageButton);
    }
	
    // Use this for initialization
    void Start()
    {
        m_nCurStepIndex = 0;
        // Only panel 0 starts visible. m_nCurStepIndex must match it, because SetStep hides the
        // panel at that index.
        for(int i=0; i<m_lstGuidPanle.Length; i++)
        {
            if(0 == i)
            {
                m_lstGuidPanle[i].Show(true);
            }
            else
            {
                m_lstGuidPanle[i].Show(false);
            }
        }
    }
	
    // Update is called once per frame
    void Update()
    {
    }
	
    void OnNextStep()
    {
        int nNextStepIndex = m_nCurStepIndex + 1;
        // For example, with 9 panels in m_lstGuidPanle the steps run 0 to 8, and the call made at
        // step 8 ends the guide instead of calling SetStep.
        if(nNextStepIndex >= m_lstGuidPanle.Length)
        {
            OnFinishedGuide();
            return;
        }
		
        SetStep(nNextStepIndex);
    }
	
    private void OnFinishedGuide()
    {
        // The flag is cleared before the scene change, so any code that reads it afterwards sees
        // the guide as done.
        TxtSetingFile.g_bShowUserGuide = false;
        GlobalClass.NextScence(GlobalClass.ScenceName.Game1);
    }
	
    void SetStep(int nIndex)
    {
        // Hiding the old panel before the index changes keeps exactly one panel shown.
        m_lstGuidPanle[m_nCurStepIndex].Show(false);
        m_nCurStepIndex = nIndex;
        m_lstGuidPanle[m_nCurStepIndex].Show(true);
    }
	
}
