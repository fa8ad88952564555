using CoreSystem.Basis;
using GameData;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Controls
{
	/// <summary>
	/// 图标格子: an icon cell of a servant, an item, an equipment or a skill, with its name, its
	/// count, a mask and tags. Its view binds the widgets; a click on the cell raises onClickEvent
	/// with the cell's Solt.
	/// </summary>
	[AddComponentMenu("SylaNo/UIControls/UIGridItem")]
	public class UIGridItem : MonoBehaviour
	{
		public UISprite icon = null;

		public UISprite frame = null;

		public UILabel nameLabel = null;

		public UILabel numLabel = null;

		public GameObject mask = null;

		public GameObject convantTag = null;

		public GameObject fateTag = null;

		public GameObject effect = null;

		private UIWindow m_Window = null;

		private bool m_Trigger = true;

		/// <summary>The index the cell reports when clicked.</summary>
		public int Solt = 0;

		/// <summary>The class id, skill id or servant class the cell shows; 0 when empty.</summary>
		public int ClassId = 0;

		public event Param1Handler<int> onClickEvent;

		/// <summary>Raised with the cell's Solt when a drag of the cell ends.</summary>
		public event Param1Handler<int> onDragEndEvent;

		public UILabel NameLabel
		{
			get { return nameLabel; }
		}

		public string Num
		{
			get { return numLabel != null ? numLabel.text : string.Empty; }
			set { if (numLabel != null) numLabel.text = value; }
		}

		public void SetWindow(UIWindow window)
		{
			m_Window = window;
		}

		public UIWindow Window
		{
			get { return m_Window; }
		}

		/// <summary>A servant's head and its name in ServantCfg; null empties the cell.</summary>
		public void ShowServantInfo(ServantItemData data, int flag)
		{
			if (data == null)
			{
				Clear();
				return;
			}
			ClassId = data.class_id_;
			ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
			SetIcon("Head_" + data.class_id_);
			SetName(cfg != null ? cfg.name_ : data.class_id_.ToString());
		}

		/// <summary>An item of the config by its class id and quality.</summary>
		public void ShowItem(UIWindow window, int classId, int quality)
		{
			SetWindow(window);
			ClassId = classId;
			ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(classId);
			SetIcon("Item_" + classId);
			SetName(cfg != null && cfg.data != null ? cfg.data.name_ : classId.ToString());
			if (frame != null)
				frame.spriteName = "Quality_" + quality;
		}

		public void ShowItemInfo(ItemDataBase data)
		{
			ShowItemInfo(data, 0);
		}

		/// <summary>An item the player owns, with its count; null empties the cell.</summary>
		public void ShowItemInfo(ItemDataBase data, int attrs)
		{
			if (data == null)
			{
				Clear();
				return;
			}
			ShowItem(m_Window, data.class_id_, 1);
			Num = data.count_ > 1 ? data.count_.ToString() : string.Empty;
		}

		/// <summary>The skill of a window's skill slot.</summary>
		public void ShowSkillInfo(UIWindow window, int skillID)
		{
			SetWindow(window);
			ShowSkillInfo(skillID, 0);
		}

		/// <summary>A skill and its level; a negative id empties the cell.</summary>
		public void ShowSkillInfo(int skillID, int level)
		{
			if (skillID < 0)
			{
				Clear();
				return;
			}
			ClassId = skillID;
			SetIcon("Skill_" + skillID);
			SetName(skillID.ToString());
			Num = level > 0 ? "Lv." + level : string.Empty;
		}

		/// <summary>The frame of a servant quality, for a cell that waits for a servant of it.</summary>
		public void ShowServantColor(GameCommon.ServantQualities quality)
		{
			if (frame != null)
				frame.spriteName = "Quality_" + (int)quality;
		}

		public void ShowFate(bool show)
		{
			if (fateTag != null)
				fateTag.SetActive(show);
		}

		public void ShowMask(bool show)
		{
			if (mask != null)
				mask.SetActive(show);
		}

		public void ShowNum(bool show)
		{
			if (numLabel != null)
				numLabel.gameObject.SetActive(show);
		}

		public void ShowName(bool show)
		{
			if (nameLabel != null)
				nameLabel.gameObject.SetActive(show);
		}

		public void ShowConvantTag(bool show)
		{
			if (convantTag != null)
				convantTag.SetActive(show);
		}

		/// <summary>A talent (an item whose count is its level); null empties the cell.</summary>
		public void ShowTalentInfo(ItemDataBase data, int attrs = 0)
		{
			if (data == null)
			{
				Clear();
				return;
			}
			ClassId = data.class_id_;
			TalentCfgData cfg = TalentCfgHelper.Instance.Get(data.class_id_);
			SetIcon("Talent_" + data.class_id_);
			SetName(cfg != null ? cfg.name_ : data.class_id_.ToString());
			Num = "Lv." + data.count_;
		}

		/// <summary>The count shown; with hideOne a count of 1 shows nothing.</summary>
		public void SetNum(int count, bool hideOne)
		{
			Num = hideOne && count <= 1 ? string.Empty : count.ToString();
		}

		/// <summary>Whether the cell shows something (a servant, an item, a skill).</summary>
		public bool IsUsed()
		{
			return ClassId != 0;
		}

		/// <summary>The cell's highlight effect on or off.</summary>
		public void ShowEffect(bool show)
		{
			if (effect != null)
				effect.SetActive(show);
		}

		/// <summary>Whether a click on the cell raises onClickEvent.</summary>
		public void IsTrigger(bool trigger)
		{
			m_Trigger = trigger;
		}

		private void Clear()
		{
			ClassId = 0;
			SetIcon(string.Empty);
			SetName(string.Empty);
			Num = string.Empty;
		}

		private void SetIcon(string spriteName)
		{
			if (icon != null)
				icon.spriteName = spriteName;
		}

		private void SetName(string text)
		{
			if (nameLabel != null)
				nameLabel.text = text;
		}

		/// <summary>
		/// NGUI's click message.
		/// </summary>
		private void OnClick()
		{
			if (m_Trigger && onClickEvent != null)
				onClickEvent(Solt);
		}

		/// <summary>
		/// NGUI's message at the end of a drag of the cell.
		/// </summary>
		private void OnDragEnd()
		{
			if (onDragEndEvent != null)
				onDragEndEvent(Solt);
		}
	}
}
