/*
 * Lets the player spell a five-character name with arrow buttons. The current box blinks by
 * swapping its texture. On accept, the name is submitted with CoreScript.score to HighScore.
 */
using UnityEngine;
 
public class NameInput : MonoBehaviour
{
    /// <summary>
    /// Thirty-seven characters: underscore as the blank at index 0, then A to Z, then 0 to 9.
    /// </summary>
    public static string[] ltrSet = {"_","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z","0","1","2","3","4","5","6","7","8","9"};
   
    private int m_letter;
    private int m_position;
    public TextMesh[] letterBoxes;
	private string m_strName;

	private float m_texNum;
	private float m_timeStamp;
	public Texture[] nameTexture;

    // Update is called once per frame
    void Update ()
    {
        HandleButtonEvents();
		BlinkingName();
    }

    /// <summary>
    /// A value of 1 moves right and anything else moves left, clamped to the boxes. m_letter is
    /// then synced to the character shown in the new box, so up and down continue from it. If that
    /// text is not in ltrSet, the old index is kept.
    /// </summary>
    void UpdatePosition(int pos)
    {
			if (pos==1) {
					if (m_position < letterBoxes.Length - 1) {
							m_position += 1;
					}
			} else {
					if (m_position > 0) {
							m_position -= 1;
					}
			}

      for (int i=0;i<ltrSet.Length;i++){
        if (ltrSet[i] == letterBoxes[m_position].text){
          m_letter = i;
        }
      }
			
    }

    /// <summary>
    /// Wraps around: up from "9" (index 36) goes to "_", and down from "_" goes to "9".
    /// </summary>
    void UpdateLetter(int letter)
    {
        if (letter == 1) {
            if (m_letter< ltrSet.Length - 1) {
                m_letter += 1;
            } else if (m_letter == ltrSet.GetUpperBound(0)) {
                m_letter = 0;
            }
        } else {
            if (m_letter > 0) {
                m_letter -= 1;
            } else if(m_letter==0) {
                m_letter = ltrSet.Length - 1;
            }
        }
        letterBoxes[m_position].text = ltrSet[m_letter];
    }

	/// <summary>
	/// m_texNum flips every 0.3 s. The selected box alternates between nameTexture[0] and
	/// nameTexture[1], so at least two textures are needed; all other boxes show nameTexture[0].
	/// </summary>
	void BlinkingName()
	{
		if(Time.time - m_timeStamp > 0.3f)
		{
			m_timeStamp = Time.time;
			if(m_texNum == 0.0f)
				m_texNum = 1.0f;
			else
				m_texNum = 0.0f;
		}

			for(int j=0;j<letterBoxes.Length;j++){
				if(j == m_position){
					letterBoxes[m_position].renderer.material.mainTexture = nameTexture[(int)(System.Math.Round(m_texNum))];
				}else{
					letterBoxes[j].renderer.material.mainTexture = nameTexture[0];
				}
			}
	}
	
	void HandleButtonEvents()
	{
		UIEvent uiEvent = UIManager.GetInstance().getEvent();
		if(uiEvent != null)
		{
			object[] param = uiEvent.param;
			switch (param[0].ToString())
			{
				case "Btn_Left_Arrow":
				{
					UpdatePosition(0);
					break;
				}
				case "Btn_Up_Arrow":
				{
					UpdateLetter(1);
					break;
				}

				case "Btn_Down_Arrow":
				{
					UpdateLetter(0);
					break;
				}

				case "Btn_Right_Arrow":
				{
					UpdatePosition(1);
					break;
				}

				case "Btn_Accept":
				{
					// Reads the first five boxes, so letterBoxes must hold at least five. Partly
					// blank names keep their underscores, such as "AB___"; only an all-blank name
					// becomes "AAAAA".
					m_strName =	letterBoxes[0].text+letterBoxes[1].text+letterBoxes[2].text+letterBoxes[3].text+letterBoxes[4].text;
					m_position = 0;
					for(int i = 0; i<5; i++)
						letterBoxes[i].text = "_";

					m_position = 0;
					if(m_strName == "_____"){
						m_strName = "AAAAA";
					}
					HighScore.Instance.AddHighScore(m_strName, CoreScript.score);

					CoreScript.MoveGameOverBtn();
					break;
				}
					
			}
		}		
	}
}
