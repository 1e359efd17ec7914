/*
 * Runs a two-slot mixing puzzle. Potions dropped on the machine fill child slots through
 * AddPotion, and React compares the pair. A win plays smoke and a sound, then a coroutine saves
 * the result and shows the win panel, and Close later loads the bedroom scene. A failed pair
 * empties both slots so the player can try again. OnEnable uses the saved ingredient counts and
 * item flags to decide whether the poison button is usable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChemicalMachine : MonoBehaviour
{
	private void Awake()
	{
		this.slots = new List<ChemicalSlot>();
		this.scorpionSlot = base.GetComponentInChildren<ScorpionSlot>(true);
	}

	private void OnEnable()
	{
		// The button is disabled if there are fewer than 3 poison plants with no poison item flag,
		// or no scorpions with no scorpion item flag. For example, 2 plants with a flag of 0
		// disable it even when scorpions exist.
		if ((SaveLoadManager.GetFloatValue(GameConstants.PoisonPlantCount) < 3f && SaveLoadManager.GetIntValue(this.PoisonItemKey, 0) == 0) || (SaveLoadManager.GetFloatValue(GameConstants.ScorpionCount) == 0f && SaveLoadManager.GetIntValue(this.ScorpionItemKey, 0) == 0))
		{
			if (this.slots.Count == 2)
			{
				this.slots[0].Hide();
				this.slots[1].Hide();
				this.slots.Clear();
			}
			// After the clear above, this also runs when a full pair was just removed.
			if (this.slots.Count == 0)
			{
				this.scorpionSlot.Hide();
			}
			this.poisonButton.interactable = false;
		}
		else
		{
			this.poisonButton.interactable = true;
		}
	}

	public void React()
	{
		if (this.slots.Count < 2)
		{
			return;
		}
		// The reaction succeeds only when the two chosen potions differ, so two of the same potion
		// fail.
		this.win = (this.slots[0].potion != this.slots[1].potion);
		this.ScorpionOnTable.SetActive(false);
		this.ScorpionInBookshelf.SetActive(false);
		this.whiteSmoke.Play();
		if (this.win)
		{
			this.greenSmoke.Play();
			AudioManager.PlaySound(this.successSound);
			this.Win();
			return;
		}
		AudioManager.PlaySound(this.unsuccessSound);
		this.ScorpionOnTable.SetActive(true);
		this.animationBlocker.SetActive(false);
		this.slots.ForEach(slot => slot.Hide());
		// Emptying the list lets the next two added potions form a fresh pair for React.
		this.slots.Clear();
	}

	/// <summary>
	/// Fills the first child slot, inactive children included, whose IsSlotActive is false. If
	/// every slot is active, the potion is silently ignored.
	/// </summary>
	public void AddPotion(ChemicalPotions potion)
	{
		foreach (ChemicalSlot slot in base.GetComponentsInChildren<ChemicalSlot>(true))
		{
			if (!slot.IsSlotActive)
			{
				slot.Show(potion);
				this.slots.Add(slot);
				return;
			}
		}
	}

	public void Close()
	{
		// Close does nothing until React has set win. OnSuccess runs before the flag is saved and
		// the scene loads.
		if (this.win)
		{
			if (this.OnSuccess != null)
			{
				this.OnSuccess();
			}
			SaveLoadManager.SetIntValue(GameConstants.LightBackSceneKey, 1);
			SimpleQuest.Instance.Scenes.LoadScene(GameConstants.BEDROOM, true);
		}
	}

	private void Win()
	{
		base.StartCoroutine(this.WinAnimationCoroutine());
	}

	private IEnumerator WinAnimationCoroutine()
	{
		// Lets the green smoke play for two seconds before the result is saved.
		yield return new WaitForSeconds(2f);
		this.greenSmoke.Stop();
		SaveLoadManager.SetIntValue(this.gameCompletedKey, 1);
		SaveLoadManager.SetFloatValue(GameConstants.PoisonPlantCount, 0f);
		SaveLoadManager.SetFloatValue(GameConstants.ScorpionCount, 0f);
		SaveLoadManager.SetIntValue(this.PoisonItemKey, 1);
		SaveLoadManager.SetIntValue(this.ScorpionItemKey, 1);
		this.scorpionSlot.Show();
		this.winPanel.SetActive(true);
		yield break;
	}

	private List<ChemicalSlot> slots;

	private ScorpionSlot scorpionSlot;

	private ScorpionDragController scorpion;

	[SerializeField]
	private ParticleSystem whiteSmoke;

	[SerializeField]
	private ParticleSystem greenSmoke;

	[SerializeField]
	private Button poisonButton;

	[SerializeField]
	private GameObject winPanel;

	private bool win;

	[SerializeField]
	private string ScorpionItemKey;

	[SerializeField]
	private string PoisonItemKey;

	[SerializeField]
	private string gameCompletedKey;

	[SerializeField]
	private AudioClip successSound;

	[SerializeField]
	private AudioClip unsuccessSound;

	[SerializeField]
	private GameObject animationBlocker;

	public ChemicalMachine.EmptyDelegate OnSuccess;

	public GameObject ScorpionOnTable;

	public GameObject ScorpionInBookshelf;

	public delegate void EmptyDelegate();
}
