/*
 * A WPF user control for searching reason data, meaning chapters and the drugs filed under them,
 * held by a ReasonDataMgr. On load it clears the query boxes, fills the saved-query combo and
 * points the static ReasonDataMgr members at this page's instance and track combo, then loads the
 * data. A fetch either lists everything or filters chapters and drugs through QueryFilter_SF
 * matchers. Each result line reads "kind: IDX: label: name", and the click handler splits it back
 * on ':' to show the record. A saved query is stored as nine '|'-joined texts plus a '1'/'0'
 * checkbox string, which are restored in the same order.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using Com.Torvilio.Drug_WCF;
using Com.Torvilio.Reason_WCF;
using ChineseMDS;

namespace ChineseMDS
{
	/// <summary>
	/// ReasonQuery_Page.xaml 的互動邏輯
	/// </summary>
	public partial class ReasonQuery_Page : UserControl
	{
		/// <summary>
		/// This instance is copied into the static ReasonDataMgr.aReasonDataMgr, so the static
		/// calls made below work on this page's data.
		/// </summary>
		public ReasonDataMgr aReasonDataMgr = new ReasonDataMgr();
		/// <summary>
		/// ShowQueryList fills this list, and the saved-query combo handler looks filters up in it
		/// by id.
		/// </summary>
		public ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();
		/// <summary>
		/// This is the current saved filter. Picking a combo entry replaces it, and btnSave_Click
		/// hands it to SaveQueryFilter.
		/// </summary>
		public XQueryFilter aQueryFilter = new XQueryFilter();

		public ReasonQuery_Page()
		{
			WHelper.XSupport_LogInfo("ReasonQuery_Page", "Starting");
			InitializeComponent();
			// The labels can only be set after InitializeComponent has created the named controls.
			ShowStaticTextStr();
		}

		private void ReasonQuery_Page_Loaded(object sender, RoutedEventArgs e)
		{
			ClearQueryValues();
			ShowQueryList();

			// The static members are assigned before FetchXDGDrugReason runs, because it works
			// through the static ReasonDataMgr.
			ReasonDataMgr.aReasonDataMgr = aReasonDataMgr;
			ReasonDataMgr.Init(null);
			ReasonDataMgr.sParent = this.GetType().ToString();
			ReasonDataMgr.cbPTrack = cbTrack;

			FetchXDGDrugReason();
		}

		public void FetchXDGDrugReason ()
		{
			aReasonDataMgr.Init();
			// The instance is assigned to the static field again after Init, before
			// SetDataPanel(0) is called on the static class.
			ReasonDataMgr.aReasonDataMgr = aReasonDataMgr; 
			ReasonDataMgr.SetDataPanel(0);
		}

		private void FetchReason(int iall)
		{
			// The list is cleared only here. Both query methods append to it, so chapters are
			// listed first and their matching drugs follow.
			lbResultList.Items.Clear();
			//直接呈現全部
			if (iall == 1)
			{
				// Fetch-all lists each chapter followed by its drugs. Drug lines here carry the
				// drug's own IDX, as QueryFetchReasonDrug writes.
				foreach (XDGDrugReasonChapter aC in aReasonDataMgr.aXDGDrugReasonChapterList)
				{
					WHelper.AddListBoxItem(ref lbResultList, "0: " + aC.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + aC.ChName, true);
					// A chapter with no drug list is still shown as a chapter line.
					if (aC.aDrugReasonDrug == null) continue;
					foreach (XDGDrugReasonDrug g in aC.aDrugReasonDrug)
					{
						WHelper.AddListBoxItem(ref lbResultList, "1: " + g.IDX.ToString() + ": " + RS_ChineseMDS.RS_Drug + ": " + g.DgName, true);
					}
				}
			}
			else
			{
				QueryFetchReasonChapter(iall);
				QueryFetchReasonDrug(iall);
			}
		}

		private void QueryFetchReasonDrug(int iall)
		{
			// When the general box has text, that one text is tested against every field, each
			// paired with its own checkbox. When it is empty, each field uses its own text box.
			string sGQ = tbGeneralQ.Text.Trim();
			ObservableCollection<XDGDrugReasonDrug> tempList = new ObservableCollection<XDGDrugReasonDrug>();
			//一般查詢
			if (sGQ != "")
			{
				foreach (XDGDrugReasonChapter aC in aReasonDataMgr.aXDGDrugReasonChapterList)
				{
					if (aC.aDrugReasonDrug == null) continue;
					foreach (XDGDrugReasonDrug aDrugReasonDrug in aC.aDrugReasonDrug)
					{
						// iFlag starts at -1 and each matcher may update it by ref. A Continue
						// return drops the drug at once, and otherwise the drug is kept only if
						// iFlag ends at 1.
						int iFlag = -1;
						if (QueryFilter_SF.MatchStr(aDrugReasonDrug.DgName, sGQ, ckDrugQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						if (QueryFilter_SF.MatchStr(aDrugReasonDrug.DgChar, sGQ, ckOrganCharQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;
						if (QueryFilter_SF.MatchStr(aDrugReasonDrug.DgOrgan, sGQ, ckOrganCharQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						// The same general text is passed for the function, report and reaction
						// tests. sGQ is already trimmed.
						if (QueryFilter_SF.MatchReasonStudy(aDrugReasonDrug.aDrugReasonStudy, sGQ, ckFunctionQ.IsChecked.Value, sGQ, ckReportQ.IsChecked.Value, sGQ.Trim(), ckReactionQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						// The prescription test reads the chapter's list, so every drug in one
						// chapter gets the same result from this step.
						if (QueryFilter_SF.MatchReasonPrescription(aC.aDrugReasonPrescription, sGQ, ckComponentQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						if (iFlag == 1) tempList.Add(aDrugReasonDrug);
					}
				}
			}
			//條件查詢
			else
			{
				foreach (XDGDrugReasonChapter aC in aReasonDataMgr.aXDGDrugReasonChapterList)
				{
					if (aC.aDrugReasonDrug == null) continue;
					foreach (XDGDrugReasonDrug aDrugReasonDrug in aC.aDrugReasonDrug)
					{
						int iFlag = -1;
						if (QueryFilter_SF.MatchStr(aDrugReasonDrug.DgName, tbDrugQ.Text.Trim(), ckDrugQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						if (QueryFilter_SF.MatchStr(aDrugReasonDrug.DgChar, tbOrganCharQ.Text.Trim(), ckOrganCharQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;
						if (QueryFilter_SF.MatchStr(aDrugReasonDrug.DgOrgan, tbOrganCharQ.Text.Trim(), ckOrganCharQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						if (QueryFilter_SF.MatchReasonStudy(aDrugReasonDrug.aDrugReasonStudy, tbFunctionQ.Text.Trim(), ckFunctionQ.IsChecked.Value, tbReportQ.Text.Trim(), ckReportQ.IsChecked.Value, tbReactionQ.Text.Trim(), ckReactionQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						if (QueryFilter_SF.MatchReasonPrescription(aC.aDrugReasonPrescription, tbComponentQ.Text.Trim(), ckComponentQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

						if (iFlag == 1) tempList.Add(aDrugReasonDrug);
					}
				}
			}

			// Matches are collected first and then appended after the chapter lines that
			// QueryFetchReasonChapter already wrote.
			foreach (XDGDrugReasonDrug g in tempList)
			{
				WHelper.AddListBoxItem(ref lbResultList, "1: " + g.IDX.ToString() + ": " + RS_ChineseMDS.RS_Drug + ": " + g.DgName, true);
			}
		}

		private void QueryFetchReasonChapter(int iall)
		{
			string sGQ = tbGeneralQ.Text.Trim();
			List<XDGDrugReasonChapter> tempList = new List<XDGDrugReasonChapter>();
			//一般查詢, 
			//條件查詢 , 包含 in 章關係
			foreach (XDGDrugReasonChapter aC in aReasonDataMgr.aXDGDrugReasonChapterList)
			{
				int iFlag = -1;
				// The chapter name is tested against the general text with a fixed false flag. The
				// diagnose and section boxes apply in both general and per-field mode.
				if (QueryFilter_SF.MatchStr(aC.ChName, sGQ, false, ref iFlag) == MatchRtn.Continue) continue;

				if (QueryFilter_SF.MatchStr(aC.ChDiagnose, tbDiagnoseQ.Text.Trim(), ckDiagnoseQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;
				if (QueryFilter_SF.MatchStr(aC.ChName, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref iFlag) == MatchRtn.Continue) continue;

				// The Contains check keeps a chapter from being listed twice if the source list
				// holds it more than once.
				if (iFlag == 1 && !tempList.Contains(aC)) tempList.Add(aC);
			}
			foreach (XDGDrugReasonChapter c in tempList)
			{
				WHelper.AddListBoxItem(ref lbResultList, "0: " + c.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + c.ChName, true);
			}
		}

		private void ShowQueryList()
		{
			aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("Reason", cbQueryList);
		}

		private void lbResultList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (lbResultList.SelectedItem == null) return;
			ListBoxItem aI = (ListBoxItem)lbResultList.SelectedItem;
			// For example, "0: 12: <chapter label>: Name" splits into "0", " 12", " <chapter
			// label>" and so on. int.Parse accepts the surrounding spaces, so this becomes
			// ShowReasonData(0, 12). Any text that is not the chapter label is treated as a drug.
			string[] sa = aI.Content.ToString().Split(new char[] { ':' });
			int i1 = int.Parse(sa[1]);
			if (sa[2].Trim() == RS_ChineseMDS.RS_Chapter)
			{
				ReasonDataMgr.ShowReasonData(0, i1);
			}
			else
			{
				ReasonDataMgr.ShowReasonData(1, i1);
			}
		}

		private void btnFetch_Click(object sender, RoutedEventArgs e)
		{
			FetchReason(0);
		}

		private void btnFetchAll_Click(object sender, RoutedEventArgs e)
		{
			FetchReason(1);
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			// The field order here must match the indices that cbQueryList_MouseLeftButtonUp reads
			// back, 0 to 8.
			string qs = tbDrugQ.Text.Trim() + "|" + tbFunctionQ.Text.Trim() + "|"
				+ tbReactionQ.Text.Trim() + "|" + tbOrganCharQ.Text.Trim() + "|"
				+ tbReportQ.Text.Trim() + "|" + tbComponentQ.Text.Trim() + "|"
				+ tbDiagnoseQ.Text.Trim() + "|" + tbSectionQ.Text.Trim() + "|"
				+ tbGeneralQ.Text.Trim();

			// One character per checkbox in the order drug, function, reaction, organ/char,
			// report, component, diagnose, section. With all checked but report, this gives
			// "11110111". A null check state counts as 0.
			string ands = "";
			if (ckDrugQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";
			if (ckFunctionQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";
			if (ckReactionQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";
			if (ckOrganCharQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";
			if (ckReportQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";
			if (ckComponentQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";
			if (ckDiagnoseQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";
			if (ckSectionQ.IsChecked.GetValueOrDefault()) ands += "1"; else ands += "0";

			// The name is the combo text after the first ':'. It stays empty when nothing is
			// selected.
			string sqName = "";
			if (cbQueryList.SelectedItem != null)
			{
				ComboBoxItem cb = (ComboBoxItem)cbQueryList.SelectedItem;
				string[] ct = cb.Content.ToString().Split(new char[] { ':' });
				sqName = ct[1].Trim();
			}

			// The combo is rebuilt only when the save reports success.
			if (QueryFilter_SF.SaveQueryFilter("Reason", sqName, qs, ands, aQueryFilter))
			{
				ShowQueryList();
			}
		}

		private void ShowStaticTextStr()
		{
			btnFetch.Content = RS_ChineseMDS.RS_Fetch;

			labelDrugQ.Text = RS_ChineseMDS.RS_DrugQ + ":";
			labelOrganCharQ.Text = RS_ChineseMDS.RS_OrganCharQ + ":";
			labelComponentQ.Text = RS_ChineseMDS.RS_CompDetail + ":";
			labelFunctionQ.Text = RS_ChineseMDS.RS_DrWork + ":";
			labelReportQ.Text = RS_ChineseMDS.RS_DrReport + ":";
			labelReactionQ.Text = RS_ChineseMDS.RS_Reaction + ":";
			labelGeneralQ.Text = RS_ChineseMDS.RS_GeneralQuery + ":";
			labelDiagnoseQ.Text = RS_ChineseMDS.RS_Diagnose + ":";
			labelSectionQ.Text = RS_ChineseMDS.RS_Section + ":";
			btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;

			labelQ.Text = RS_ChineseMDS.RS_Query + ":";
			btnSave.Content = RS_ChineseMDS.RS_Save;

		}

		private void cbQueryList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (cbQueryList.SelectedItem == null) return;
			ComboBoxItem aI = (ComboBoxItem)cbQueryList.SelectedItem;
			string[] sa = aI.Content.ToString().Split(new char[] { ':' });
			// The number before the first ':' is the filter id that is looked up in
			// aQueryFilterList.
			int i1 = int.Parse(sa[0].Trim());
			aQueryFilter = QueryFilter_SF.FindQueryFilter(aQueryFilterList, i1);
			if (aQueryFilter != null)
			{
				// The indices follow the join order in btnSave_Click, and the ninth part is the
				// general query text.
				string[] ss = aQueryFilter.QString.Split(new char[] { '|' });
				tbDrugQ.Text = ss[0].Trim();
				tbFunctionQ.Text = ss[1].Trim();
				tbReactionQ.Text = ss[2].Trim();
				tbOrganCharQ.Text = ss[3].Trim();
				tbReportQ.Text = ss[4].Trim();
				tbComponentQ.Text = ss[5].Trim();
				tbDiagnoseQ.Text = ss[6].Trim();
				tbSectionQ.Text = ss[7].Trim();
				tbGeneralQ.Text = ss[8].Trim();

				// The buffer is padded with '0' so a short or null AndOr string leaves the
				// remaining boxes unchecked. For example, "101" checks drug and reaction and
				// clears the other six.
				char[] cs = new char[128];
				for (int i = 0; i < 128; i++) cs[i] = '0';
				if (aQueryFilter.AndOr != null)
				{
					char[] cs2 = aQueryFilter.AndOr.ToCharArray();
					for (int i = 0; i < cs2.Length; i++) cs[i] = cs2[i];
				}
				if (cs[0] == '1') ckDrugQ.IsChecked = true; else ckDrugQ.IsChecked = false;
				if (cs[1] == '1') ckFunctionQ.IsChecked = true; else ckFunctionQ.IsChecked = false;
				if (cs[2] == '1') ckReactionQ.IsChecked = true; else ckReactionQ.IsChecked = false;
				if (cs[3] == '1') ckOrganCharQ.IsChecked = true; else ckOrganCharQ.IsChecked = false;
				if (cs[4] == '1') ckReportQ.IsChecked = true; else ckReportQ.IsChecked = false;
				if (cs[5] == '1') ckComponentQ.IsChecked = true; else ckComponentQ.IsChecked = false;
				if (cs[6] == '1') ckDiagnoseQ.IsChecked = true; else ckDiagnoseQ.IsChecked = false;
				if (cs[7] == '1') ckSectionQ.IsChecked = true; else ckSectionQ.IsChecked = false;
			}
		}

		private void btnClearAll_Click(object sender, RoutedEventArgs e)
		{
			ClearQueryValues();
		}

		private void ClearQueryValues()
		{
			// Only the text boxes are reset here, and the checkboxes keep their state.
			tbComponentQ.Text = "";
			tbDiagnoseQ.Text = "";
			tbDrugQ.Text = "";
			tbFunctionQ.Text = "";
			tbGeneralQ.Text = "";
			tbOrganCharQ.Text = "";
			tbReactionQ.Text = "";
			tbReportQ.Text = "";
			tbSectionQ.Text = "";
		}

		private void btnLocalClear_Click(object sender, RoutedEventArgs e)
		{
			// This empties the track combo that was handed to ReasonDataMgr.cbPTrack on load.
			WHelper.ClearCombBox(cbTrack);
		}

		private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// While GlobalVarX.tp.iSelectAble is 0, a selection change shows nothing.
			if (GlobalVarX.tp.iSelectAble == 0) { return; }
			if (cbTrack.SelectedItem == null) { return; }
			ComboBoxItem aI = (ComboBoxItem)cbTrack.SelectedItem;
			// A track entry reads "first: second". Both parts are parsed as integers and passed in
			// that order to ShowReasonData.
			string[] sa = aI.Content.ToString().Split(new char[] { ':' });
			//sa[0] : is track p1
			int i1 = int.Parse(sa[0].Trim());
			int i2 = int.Parse(sa[1].Trim());
			// iAddTrack is zeroed before ShowReasonData is called.
			GlobalVarX.tp.iAddTrack = 0;
			ReasonDataMgr.ShowReasonData(i1, i2);
		}
	
		private void btnLoalNext_Click(object sender, RoutedEventArgs e)
		{
			// This stops at the last entry. Changing SelectedIndex raises
			// cbTrack_SelectionChanged, which then shows that entry.
			if (cbTrack.SelectedIndex >= (cbTrack.Items.Count-1)) return;
			cbTrack.SelectedIndex++;
		}

		private void btnLocalBack_Click(object sender, RoutedEventArgs e)
		{
			// This stops at the first entry, and also when nothing is selected, since the index is
			// then -1.
			if (cbTrack.SelectedIndex <= 0) { return; }
			cbTrack.SelectedIndex--;
		}

        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
			// The master box's state, including null, is copied to all eight field checkboxes.
			ckComponentQ.IsChecked = ckCheckAll.IsChecked;
			ckDiagnoseQ.IsChecked = ckCheckAll.IsChecked;
			ckDrugQ.IsChecked = ckCheckAll.IsChecked;
			ckFunctionQ.IsChecked = ckCheckAll.IsChecked;
			ckOrganCharQ.IsChecked = ckCheckAll.IsChecked;
			ckReactionQ.IsChecked = ckCheckAll.IsChecked;
			ckReportQ.IsChecked = ckCheckAll.IsChecked;
			ckSectionQ.IsChecked = ckCheckAll.IsChecked;
		}
	}
}
