/*
 * Sequences the result screen after a cooking step. Enter marks the result menu as active, starts
 * the header, activates a presentation slot, leaves the game UI, switches music and logs a
 * step-complete event. Update chains the stages through MenuItemAnimationStates: the header
 * finishes, the character starts after m_CharacterDelay, and the buttons start after
 * m_ButtonDelay. When the continue button's entry stops, Update notifies ScoringMgr and enables
 * input. FadeOut starts every leave animation and stores a callback, and Update counts finished
 * fades down in m_FadeCounter and runs the callback once it reaches zero.
 */
using UnityEngine;

public class ResultAnimationControl : MonoBehaviour {
	
	public UnityEngine.Animation m_HeaderAnim;
	public UnityEngine.Animation m_CharacterAnim;
	public UnityEngine.Animation m_RepeatButtonAnim;
	public UnityEngine.Animation m_ContinueButtonAnim;
	public UnityEngine.Animation m_BubbleAnim;	
	public UnityEngine.Animation m_TotalScoreAnim;
	public UnityEngine.Animation m_FacebookButtonAnim;
	public UnityEngine.Animation m_BuyPremiumAppButton;
	public UIButtonPlayAnimation m_RepeatButton;
	public UIButtonPlayAnimation m_ContinueButton;
	
	public SpeechBubbleControl m_BubbleControl;	
	
	MenuItemAnimationStates m_HeaderReady = MenuItemAnimationStates.FadeInPending;
	MenuItemAnimationStates m_CharacterReady = MenuItemAnimationStates.FadeInPending;	
	MenuItemAnimationStates m_RepeatButtonReady = MenuItemAnimationStates.FadeInPending;
	MenuItemAnimationStates m_ContinueButtonReady = MenuItemAnimationStates.FadeInPending;
	MenuItemAnimationStates m_BubbleReady = MenuItemAnimationStates.FadeInPending;	
	MenuItemAnimationStates m_FacebookButtonReady = MenuItemAnimationStates.FadeInPending;
	
	bool Started = false;
	
	public float m_CharacterDelay;
	public float m_ButtonDelay;
	
	bool m_EnableButtons;
	
	public ScoringMgr m_ScoringControl;
	
	public void Enter(){
		
		CoreStateMgr.Instance.Cooking.inResultMenu = true;
		
		m_HeaderAnim.Play("Enter");
		m_HeaderReady = MenuItemAnimationStates.FadeInRunning;
		
		Started = true;
		
		foreach(SlotContainer presentationSlotContainer in FindObjectsOfType(typeof(SlotContainer))){
			Transform gaugeControllerPosition;
			// Only the first SlotContainer found with a Presentation_1 slot has it activated;
			// break ends the search.
			if(presentationSlotContainer.TryGetSlot("Presentation_1", out gaugeControllerPosition)){
				gaugeControllerPosition.gameObject.SetActiveRecursively(true);
				break;
			}
		}
		
		CoreStateMgr.Instance.Cooking.LeaveGameUI();
		
		AudioMgr.Instance.StopLoopingMusic();
		AudioMgr.Instance.PlayMusicLoop("SCC_LevelComplete");

		// capture analytics event
		int currentStep = RecipeMgr.m_ActualRecipe.m_CurrentPartIndex + 1;
		string recipeName = RecipeMgr.m_ActualRecipe.GetRecipeName();
		
		System.Collections.Generic.Dictionary<string, string> parametersDictionary = new System.Collections.Generic.Dictionary<string, string>();
		parametersDictionary.Add("recipe name", recipeName);			
		AnalyticsPluginMgr.GetAnalyticsSystem().trackSpilEvent("Step ("+ currentStep + ") Complete", parametersDictionary);
	}
		
	void StartCharacter(){
		m_CharacterAnim.Play("Enter");
		m_CharacterReady = MenuItemAnimationStates.FadeInRunning;
	}
	
	void StartButtons(){
		m_ContinueButtonAnim.Play("Enter");
		m_FacebookButtonAnim.Play("Enter");
		m_ContinueButtonReady = MenuItemAnimationStates.FadeInRunning;
		
		// The repeat button enters only for a full score, not for a part score.
		if(!m_ScoringControl.m_IsPartScore){
			m_RepeatButtonAnim.Play("Enter");
			m_RepeatButtonReady = MenuItemAnimationStates.FadeInRunning;
		}
	}

	public void StartBubble()
	{
		// Calls made while the bubble is still running are ignored. In the FadeInDone case, the
		// leave below also sets m_FadeCounter so Update tracks it.
		if(m_BubbleReady == MenuItemAnimationStates.FadeInPending||m_BubbleReady == MenuItemAnimationStates.FadeOutDone)
		{
			m_BubbleAnim.Play("Enter");
			m_BubbleReady = MenuItemAnimationStates.FadeInRunning;
		}
		else if(m_BubbleReady == MenuItemAnimationStates.FadeInDone)
		{
			m_BubbleAnim.Play("Leave");
			m_BubbleReady = MenuItemAnimationStates.FadeOutRunning;
			// With a count of 1, the callback stored by FadeOut runs as soon as the bubble's Leave
			// has finished.
			m_FadeCounter = 1;
		}
	}
	
	void Update () 
	{	
		//Fade In
		if(Started){
			if(m_HeaderReady == MenuItemAnimationStates.FadeInRunning){
				
				if(!m_HeaderAnim.IsPlaying("Enter")){
					m_HeaderReady = MenuItemAnimationStates.FadeInDone;
					
					// The state moves to FadeInDone in the same frame, so StartCharacter is
					// scheduled only once.
					Invoke("StartCharacter",m_CharacterDelay);															
				}
				
			}else if(m_HeaderReady == MenuItemAnimationStates.FadeInDone){
				
				if(m_CharacterReady == MenuItemAnimationStates.FadeInRunning){
					if(!m_CharacterAnim.IsPlaying("Enter")){
						m_CharacterReady = MenuItemAnimationStates.FadeInDone;				
						
						Invoke("StartButtons",m_ButtonDelay);						
					}
				}else if(m_CharacterReady == MenuItemAnimationStates.FadeInDone){
					if(!m_ContinueButtonAnim.IsPlaying("Enter")){
						
						// Started is cleared below, so the result screen event is raised only once
						// per Enter.
						m_ScoringControl.RaiseOnEnterResultScreen(this,null);
						
						m_ContinueButtonReady = MenuItemAnimationStates.FadeInDone;
						
						m_RepeatButtonReady = MenuItemAnimationStates.FadeInDone;
						
						m_EnableButtons = true;
						
						Started = false;
						
					}
				}
			}
		}
		
		//Fade Out
		if(m_FadeCounter>0){
			// Each tracked item decrements the counter exactly once, because its state moves to
			// FadeOutDone when it does.
			if(m_CharacterReady == MenuItemAnimationStates.FadeOutRunning){
				if(!m_CharacterAnim.IsPlaying("Leave")){
					m_FadeCounter--;
					m_CharacterReady = MenuItemAnimationStates.FadeOutDone;
				}
			}
			
			if(m_HeaderReady == MenuItemAnimationStates.FadeOutRunning){
				if(!m_HeaderAnim.IsPlaying("Leave")){
					m_FadeCounter--;
					m_HeaderReady = MenuItemAnimationStates.FadeOutDone;	
				}
			}		
			
			if(m_BubbleReady == MenuItemAnimationStates.FadeOutRunning){
				if(!m_BubbleAnim.IsPlaying("Leave")){
					m_FadeCounter--;
					m_BubbleReady = MenuItemAnimationStates.FadeOutDone;	
				}
			}
			
			if(!m_ScoringControl.m_IsPartScore){
				if(m_RepeatButtonReady == MenuItemAnimationStates.FadeOutRunning){
					if(!m_RepeatButtonAnim.IsPlaying("Leave")){
						m_FadeCounter--;
						m_RepeatButtonReady = MenuItemAnimationStates.FadeOutDone;
					}
				}
			}else if(m_RepeatButtonReady == MenuItemAnimationStates.FadeOutRunning){
				// Part scores never played the repeat Leave, so that item counts as done at once.
				m_FadeCounter--;
				m_RepeatButtonReady = MenuItemAnimationStates.FadeOutDone;
			}
			
			if(m_ContinueButtonReady == MenuItemAnimationStates.FadeOutRunning){
				if(!m_ContinueButtonAnim.IsPlaying("Leave")){
					m_FadeCounter--;
					m_ContinueButtonReady = MenuItemAnimationStates.FadeOutDone;
				}
			}	
		}else if(m_FadeAllOutAction != null){
			// The callback is cleared after running, so it fires once on the first frame the
			// counter is zero.
			m_FadeAllOutAction.Invoke();
			m_FadeAllOutAction = null;
		}
		
		//Button control
		if(m_EnableButtons){
			// Both buttons' enabled flags are rewritten every frame from m_EnableButtons.
			m_RepeatButton.enabled = true;
			m_ContinueButton.enabled = true;
		}else{
			m_RepeatButton.enabled = false;
			m_ContinueButton.enabled = false;
		}
	}

	public void SetBubbleText(string text)
	{
		m_BubbleControl.BubbleContent.text = text;
	}
	
	System.Action m_FadeAllOutAction = null;
	int m_FadeCounter;
	public void FadeOut(System.Action actionToContinue)
	{
		m_HeaderAnim.Play("Leave");
		m_HeaderReady = MenuItemAnimationStates.FadeOutRunning;
		
		m_CharacterAnim.Play("Leave");
		m_CharacterReady = MenuItemAnimationStates.FadeOutRunning;
		
		if(!m_ScoringControl.m_IsPartScore){
			if(!CoreStateMgr.Instance.premiumApp)
				m_BuyPremiumAppButton.Play("Leave");
			
			m_RepeatButtonAnim.Play("Leave");
		}
		m_RepeatButtonReady = MenuItemAnimationStates.FadeOutRunning;
		
		m_ContinueButtonAnim.Play("Leave");
		m_ContinueButtonReady = MenuItemAnimationStates.FadeOutRunning;
		
		m_BubbleAnim.Play("Leave");
		m_BubbleReady = MenuItemAnimationStates.FadeOutRunning;
		
		m_FacebookButtonAnim.Play("Leave");
		
		m_ScoringControl.DisableScores();
		
		m_FadeAllOutAction = actionToContinue;
		
		// The 5 matches the items Update counts down: header, character, repeat, continue and
		// bubble. The Facebook and premium buttons are not counted.
		m_FadeCounter = 5;
	
		AudioMgr.Instance.StopLoopingMusic();
		
		// The flag is cleared at the start of the fade, not when the callback runs.
		CoreStateMgr.Instance.Cooking.inResultMenu = false;
	}
}
