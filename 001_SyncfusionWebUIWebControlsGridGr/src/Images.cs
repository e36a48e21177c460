using System;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.Collections;
using System.Drawing.Design;
using System.Web.UI.Design;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Represents a collection of objects that implement <see cref="IPropertyItem"/>.
    /// </summary>
    public class Images : PropertiesCollection
    {
        internal Images(IImagePropertiesOwner owner) : base(owner) { }
        /// <summary>
        /// Gets the owner of the collection.
        /// A value implementing the <see cref="IImagePropertiesOwner"></see> interface that
        /// owns this collection.
        /// </summary>
        /// <returns>The value of the <see cref="IImagePropertiesOwner"/>.</returns>
        internal IImagePropertiesOwner Owner
        {
            get
            {
                return base.Owner as IImagePropertiesOwner;
            }
        }

        internal string Dummy
        {
            get
            {
                return Owner.GetResolvedImageFilesPath("dummy.gif"); 
            }
        }
        internal  string EBCollapse
        {
            get
            {
                return Owner.GetResolvedImageFilesPath("Collapse.gif");
            }
            
        }
        internal string EBExpand
        {
            get
            {
                return Owner.GetResolvedImageFilesPath("Expand.gif");
            }
        }
        internal string SortAsc
        {
            get
            {
                return Owner.GetResolvedImageFilesPath("sortup.gif"); 
            }
        }
        internal string SortDesc
        {
            get { return Owner.GetResolvedImageFilesPath("sortdown.gif"); }
        }
        internal string Grouped
        {
            get { return Owner.GetResolvedImageFilesPath("group.gif"); }
        }
        internal string Ungrouped
        {
            get { return Owner.GetResolvedImageFilesPath("ungroup.gif"); }
        }
        internal string ArrowUp
        {
            get { return Owner.GetResolvedImageFilesPath("hintarrowup.gif"); }
        }
        internal string ArrowDown
        {
            get { return Owner.GetResolvedImageFilesPath("hintarrowdown.gif"); }
        }

        /// <summary>
        /// Specifies image path of currentrecord Indicator in grid control.
        /// </summary>
        [Description("Specifies image path of currentrecord Indicator in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string Indicator
        {
            get
            {
                object value = ViewState["Indicator"];
                return value == null ? Owner.ImageFilesPath +
                    "Indicator.gif" : (string)value;

            }
            set
            {
                ViewState["Indicator"] = value != Owner.ImageFilesPath +
                                         "Indicator.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Replaces the Default ImageFilesPath Of the parameter passed by the resolved ImageFilesPath
        /// </summary>
        private string ReplaceDefaultImageFilePathWithResolvedImageFilesPath(string defaultImgPath)
        {
            //Replace the default image file path with the resolved image file path
            int index = defaultImgPath.LastIndexOf("/");
            // An image set in another folder is used as it is.
            if (defaultImgPath.Substring(0, index + 1) != Owner.ImageFilesPath)
                return defaultImgPath;
            string imageFileName = defaultImgPath.Substring(index + 1);
            defaultImgPath = Owner.GetResolvedImageFilesPath(imageFileName);
            return defaultImgPath;
        }

        /// <summary>
        /// Returns the image path of currentrecord Indicator in grid control.
        /// </summary>
        public string GetIndicator()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(Indicator);
        }


        /// <summary>
        /// Specifies image path of rtlIndicatorcurrentrecord Indicator in grid control.
        /// </summary>
        public string RtlIndicator
        {
            get {
                return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(Owner.ImageFilesPath + "RtlIndicator.gif");
            }

        }

        private bool ShouldSerializeIndicator()
        {
            if (Indicator == Owner.ImageFilesPath + "Indicator.gif")
                return false;
            else
                return true;
        }

        private void ResetIndicator()
        {
            ViewState.Remove("Indicator");
        }

        /// <summary>
        /// Specifies image path of move first ButtonBarItem in grid control.
        /// </summary>
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Description("Specifies image path of move first ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnFirst
        {
            get
            {
                object value = ViewState["BtnFirst"];
                return value == null ? Owner.ImageFilesPath +
                    "btnFirst.gif" : (string)value;
            }
            set
            {
                ViewState["BtnFirst"] = value != Owner.ImageFilesPath +
                                        "btnFirst.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of move first ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnFirst()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnFirst);
        }


        private bool ShouldSerializeBtnFirst()
        {
            if (BtnFirst == Owner.ImageFilesPath + "btnFirst.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnFirst()
        {
            ViewState.Remove("BtnFirst");
        }

        /// <summary>
        /// Specifies image path of previous page ButtonBarItem in grid control.
        /// </summary>
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Description("Specifies image path of previous page ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnPrevPage
        {
            get
            {
                object value = ViewState["BtnPrevPage"];
                return value == null ? Owner.ImageFilesPath +
                    "btnPrevpage.gif" : (string)value;
            }
            set
            {
                ViewState["BtnPrevPage"] = value != Owner.ImageFilesPath +
                                           "btnPrevpage.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of previous page ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnPrevPage()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnPrevPage);
        }

        private bool ShouldSerializeBtnPrevPage()
        {
            if (BtnPrevPage == Owner.ImageFilesPath + "btnPrevpage.gif")
                return false;
            else
                return true;
        }


        private void ResetBtnPrevPage()
        {
            ViewState.Remove("BtnPrevPage");
        }

        /// <summary>
        /// Specifies image path of move previous ButtonBarItem in grid control.
        /// </summary>
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Description("Specifies image path of move previous ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnPrev
        {
            get
            {
                object value = ViewState["BtnPrev"];
                return value == null ? Owner.ImageFilesPath +
                    "btnPrev.gif" : (string)value;
            }
            set
            {
                ViewState["BtnPrev"] = value != Owner.ImageFilesPath +
                                       "btnPrev.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of move previous ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnPrev()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnPrev);
        }

        private bool ShouldSerializeBtnPrev()
        {
            if (BtnPrev == Owner.ImageFilesPath + "btnPrev.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnPrev()
        {
            ViewState.Remove("BtnPrev");
        }

        /// <summary>
        /// Specifies image path of page size ButtonBarItem in grid control.
        /// </summary>
        [Bindable(true)]
        [Description("Specifies image path of page size ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        public string BtnChPS
        {
            get
            {
                object value = ViewState["BtnChPS"];
                return value == null ? Owner.ImageFilesPath +
                    "btnPgsize.gif" : (string)value;
            }
            set
            {
                ViewState["BtnChPS"] = value != Owner.ImageFilesPath +
                                       "btnPgsize.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of page size ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnChPS()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnChPS);
        }

        private bool ShouldSerializeBtnChPS()
        {
            if (BtnChPS == Owner.ImageFilesPath + "btnPgsize.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnChPS()
        {
            ViewState.Remove("BtnChPS");
        }

        /// <summary>
        /// Specifies image path of move next ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of move next ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnNext
        {
            get
            {
                object value = ViewState["BtnNext"];
                return value == null ? Owner.ImageFilesPath +
                    "btnNext.gif" : (string)value;
            }
            set
            {
                ViewState["BtnNext"] = value != Owner.ImageFilesPath +
                                       "btnNext.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of move next ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnNext()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnNext);
        }

        private bool ShouldSerializeBtnNext()
        {
            if (BtnNext == Owner.ImageFilesPath + "btnNext.gif")
                return false;
            else
                return true;
        }


        private void ResetBtnNext()
        {
            ViewState.Remove("BtnNext");
        }

        /// <summary>
        /// Specifies image path of move next page ButtonBarItem in grid control.
        /// </summary>
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Description("Specifies image path of move next page ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnNextPage
        {
            get
            {
                object value = ViewState["BtnNextPage"];
                return value == null ? Owner.ImageFilesPath +
                    "btnNextpage.gif" : (string)value;
            }
            set
            {
                ViewState["BtnNextPage"] = value != Owner.ImageFilesPath +
                                           "btnNextpage.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of move next page ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnNextPage()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnNextPage);
        }

        private bool ShouldSerializeBtnNextPage()
        {
            if (BtnNextPage == Owner.ImageFilesPath + "btnNextpage.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnNextPage()
        {
            ViewState.Remove("BtnNextPage");
        }

        /// <summary>
        /// Specifies image path of move last ButtonBarItem in grid control.
        /// </summary>
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Description("Specifies image path of move last ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnLast
        {
            get
            {
                object value = ViewState["BtnLast"];
                return value == null ? Owner.ImageFilesPath +
                    "btnLast.gif" : (string)value;
            }
            set
            {
                ViewState["BtnLast"] = value != Owner.ImageFilesPath +
                                       "btnLast.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of move last ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnLast()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnLast);
        }

        private bool ShouldSerializeBtnLast()
        {
            if (BtnLast == Owner.ImageFilesPath + "btnLast.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnLast()
        {
            ViewState.Remove("BtnLast");
        }

        /// <summary>
        /// Specifies image path of disabled move previous ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of disabled move previous ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        public string DisabledBtnPrev
        {
            get
            {
                object value = ViewState["DisabledBtnPrev"];
                return value == null ? Owner.ImageFilesPath +
                    "disabled_btnPrev.gif" : (string)value;
            }
            set
            {
                ViewState["DisabledBtnPrev"] = value != Owner.ImageFilesPath +
                                               "disabled_btnPrev.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of disabled move previous ButtonBarItem in grid control.
        /// </summary>
        public string GetDisabledBtnPrev()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(DisabledBtnPrev);
        }

        private bool ShouldSerializeDisabledBtnPrev()
        {
            return DisabledBtnPrev != Owner.ImageFilesPath + "disabled_btnPrev.gif";
        }

        private void ResetDisabledBtnPrev()
        {
            ViewState.Remove("DisabledBtnPrev");
        }

        /// <summary>
        /// Specifies image path of disabled move next ButtonBarItem in grid control.
        /// </summary>
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Description("Specifies image path of disabled move next ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string DisabledBtnNext
        {
            get
            {
                object value = ViewState["DisabledBtnNext"];
                return value == null ? Owner.ImageFilesPath +
                    "disabled_btnNext.gif" : (string)value;
            }
            set
            {
                ViewState["DisabledBtnNext"] = value != Owner.ImageFilesPath +
                                               "disabled_btnNext.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of disabled move next ButtonBarItem in grid control.
        /// </summary>
        public string GetDisabledBtnNext()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(DisabledBtnNext);
        }

        private bool ShouldSerializeDisabledBtnNext()
        {
            return DisabledBtnNext != Owner.ImageFilesPath + "disabled_btnNext.gif";
        }

        private void ResetDisabledBtnNext()
        {
            ViewState.Remove("DisabledBtnNext");
        }
        /// <summary>
        /// Specifies image path of disabled move first ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of disabled move first ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        public string DisabledBtnFirst
        {
            get
            {
                object value = ViewState["DisabledBtnFirst"];
                return value == null ? Owner.ImageFilesPath +
                    "disabled_btnFirst.gif" : (string)value;
            }
            set
            {
                ViewState["DisabledBtnFirst"] = value != Owner.ImageFilesPath +
                                                "disabled_btnFirst.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of disabled move first ButtonBarItem in grid control.
        /// </summary>
        public string GetDisabledBtnFirst()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(DisabledBtnFirst);
        }

        private bool ShouldSerializeDisabledBtnFirst()
        {
            return DisabledBtnFirst != Owner.ImageFilesPath + "disabled_btnFirst.gif";
        }

        private void ResetDisabledBtnFirst()
        {
            ViewState.Remove("DisabledBtnFirst");
        }

        /// <summary>
        /// Specifies image path of disabled move last ButtonBarItem in grid control.
        /// </summary>
        [Bindable(true)]
        [Description("Specifies image path of disabled move last ButtonBarItem in grid control.")]
        [NotifyParentProperty(true)]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        public string DisabledBtnLast
        {
            get
            {
                object value = ViewState["DisabledBtnLast"];
                return value == null ? Owner.ImageFilesPath +
                    "disabled_btnLast.gif" : (string)value;
            }
            set
            {
                ViewState["DisabledBtnLast"] = value != Owner.ImageFilesPath +
                                               "disabled_btnLast.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of disabled move last ButtonBarItem in grid control.
        /// </summary>
        public string GetDisabledBtnLast()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(DisabledBtnLast);
        }

        private bool ShouldSerializeDisabledBtnLast()
        {
            return DisabledBtnLast != Owner.ImageFilesPath + "disabled_btnLast.gif";
        }

        private void ResetDisabledBtnLast()
        {
            ViewState.Remove("DisabledBtnLast");
        }

        /// <summary>
        /// Specifies image path of disabled move next page ButtonBarItem in grid control.
        /// </summary>
        [Bindable(true)]
        [Description("Specifies image path of disabled move next page ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        public string DisabledBtnNextpage
        {
            get
            {
                object value = ViewState["DisabledBtnNextpage"];
                return value == null ? Owner.ImageFilesPath +
                    "disabled_btnNextpage.gif" : (string)value;
            }
            set
            {
                ViewState["DisabledBtnNextpage"] = value != Owner.ImageFilesPath +
                                                   "disabled_btnNextpage.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of disabled move next page ButtonBarItem in grid control.
        /// </summary>
        public string GetDisabledBtnNextpage()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(DisabledBtnNextpage);
        }

        private bool ShouldSerializeDisabledBtnNextpage()
        {
            return DisabledBtnNextpage != Owner.ImageFilesPath + "disabled_btnNextpage.gif";
        }

        private void ResetDisabledBtnNextpage()
        {
            ViewState.Remove("DisabledBtnNextpage");
        }

        /// <summary>
        /// Specifies image path of disabled move previous page ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of disabled move previous page ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string DisabledBtnPrevpage
        {
            get
            {
                object value = ViewState["DisabledBtnPrevpage"];
                return value == null ? Owner.ImageFilesPath +
                    "disabled_btnPrevpage.gif" : (string)value;
            }
            set
            {
                ViewState["DisabledBtnPrevpage"] = value != Owner.ImageFilesPath +
                                                   "disabled_btnPrevpage.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of disabled move previous page ButtonBarItem in grid control.
        /// </summary>
        public string GetDisabledBtnPrevpage()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(DisabledBtnPrevpage);
        }

        private bool ShouldSerializeDisabledBtnPrevpage()
        {
            return DisabledBtnPrevpage != Owner.ImageFilesPath + "disabled_btnPrevpage.gif";
        }

        private void ResetDisabledBtnPrevpage()
        {
            ViewState.Remove("DisabledBtnPrevpage");
        }

        /// <summary>
        /// Specifies image path of print ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of print ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnPrint
        {
            get
            {
                object value = ViewState["BtnPrint"];
                return value == null ? Owner.ImageFilesPath +
                    "btnPrint.gif" : (string)value;
            }
            set
            {
                ViewState["BtnPrint"] = value != Owner.ImageFilesPath +
                                        "btnPrint.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of print ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnPrint()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnPrint);
        }

        private bool ShouldSerializeBtnPrint()
        {
            return BtnPrint != Owner.ImageFilesPath + "btnPrint.gif";
        }

        private void ResetBtnPrint()
        {
            ViewState.Remove("BtnPrint");
        }

        /// <summary>
        /// Specifies image path of NewRow header in grid control
        /// </summary>
        [Bindable(true)]
        [Description("Specifies image path of NewRow header in grid control")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        public string NewRow
        {
            get
            {
                object value = ViewState["NewRow"];
                return value == null ? Owner.ImageFilesPath +
                    "Newrow.gif" : (string)value;
            }
            set
            {
                ViewState["NewRow"] = value != Owner.ImageFilesPath +
                                      "Newrow.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of NewRow header in grid control.
        /// </summary>
        public string GetNewRow()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(NewRow);
        }

        private bool ShouldSerializeNewRow()
        {
            if (NewRow == Owner.ImageFilesPath + "Newrow.gif")
                return false;
            else
                return true;
        }

        private void ResetNewRow()
        {
            ViewState.Remove("NewRow");
        }

        /// <summary>
        /// Specifies image path of edit ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of edit ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnEdit
        {
            get
            {
                object value = ViewState["BtnEdit"];
                return value == null ? Owner.ImageFilesPath +
                    "btnEdit.gif" : (string)value;
            }
            set
            {
                ViewState["BtnEdit"] = value != Owner.ImageFilesPath +
                                       "btnEdit.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of edit ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnEdit()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnEdit);
        }

        private bool ShouldSerializeBtnEdit()
        {
            if (BtnEdit == Owner.ImageFilesPath + "btnEdit.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnEdit()
        {
            ViewState.Remove("BtnEdit");
        }

        /// <summary>
        /// Specifies image path of delete ButtonBarItem in grid control.
        /// </summary>
        [Bindable(true)]
        [Description("Specifies image path of delete ButtonBarItem in grid control.")]
        [NotifyParentProperty(true)]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        public string BtnDel
        {
            get
            {
                object value = ViewState["BtnDel"];
                return value == null ? Owner.ImageFilesPath +
                    "btnDel.gif" : (string)value;
            }
            set
            {
                ViewState["BtnDel"] = value != Owner.ImageFilesPath +
                                      "btnDel.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of delete ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnDel()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnDel);
        }

        private bool ShouldSerializeBtnDel()
        {
            if (BtnDel == Owner.ImageFilesPath + "btnDel.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnDel()
        {
            ViewState.Remove("BtnDel");
        }

        /// <summary>
        /// Specifies image path of refresh ButtonBarItem in grid control.
        /// </summary>
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Description("Specifies image path of refresh ButtonBarItem in grid control.")]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnRefresh
        {
            get
            {
                object value = ViewState["BtnRefresh"];
                return value == null ? Owner.ImageFilesPath +
                    "btnRefresh.gif" : (string)value;
            }
            set
            {
                ViewState["BtnRefresh"] = value != Owner.ImageFilesPath +
                                          "btnRefresh.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of refresh ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnRefresh()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnRefresh);
        }

        private bool ShouldSerializeBtnRefresh()
        {
            if (BtnRefresh == Owner.ImageFilesPath + "btnRefresh.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnRefresh()
        {
            ViewState.Remove("BtnRefresh");
        }

        /// <summary>
        /// Specifies image path of save ButtonBarItem in grid control.
        /// </summary>
        [Bindable(true)]
        [Description("Specifies image path of save ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        public string BtnSave
        {
            get
            {
                object value = ViewState["BtnSave"];
                return value == null ? Owner.ImageFilesPath +
                    "btnSave.gif" : (string)value;
            }
            set
            {
                ViewState["BtnSave"] = value != Owner.ImageFilesPath +
                                       "btnSave.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of save ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnSave()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnSave);
        }

        private bool ShouldSerializeBtnSave()
        {
            if (BtnSave == Owner.ImageFilesPath + "btnSave.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnSave()
        {
            ViewState.Remove("BtnSave");
        }

        /// <summary>
        /// Specifies image path of cancel ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of cancel ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnCancel
        {
            get
            {
                object value = ViewState["BtnCancel"];
                return value == null ? Owner.ImageFilesPath +
                    "btnCancel.gif" : (string)value;
            }
            set
            {
                ViewState["BtnCancel"] = value != Owner.ImageFilesPath +
                                         "btnCancel.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of cancel ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnCancel()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnCancel);
        }

        private bool ShouldSerializeBtnCancel()
        {
            if (BtnCancel == Owner.ImageFilesPath + "btnCancel.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnCancel()
        {
            ViewState.Remove("BtnCancel");
        }

        /// <summary>
        /// Specifies image path of go to page ButtonBarItem in grid control.
        /// </summary>
        [Description("Specifies image path of go to page ButtonBarItem in grid control.")]
        [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        [NotifyParentProperty(true)]
        public string BtnGoToPage
        {
            get
            {
                object value = ViewState["BBGoToPg"];
                return value == null ? Owner.ImageFilesPath +
                    "btnGotopage.gif" : (string)value;
            }
            set
            {
                ViewState["BBGoToPg"] = value != Owner.ImageFilesPath +
                                        "btnGotopage.gif" ? value : null;
                Changed();
            }
        }

        /// <summary>
        /// Returns the image path of go to page ButtonBarItem in grid control.
        /// </summary>
        public string GetBtnGoToPage()
        {
            return ReplaceDefaultImageFilePathWithResolvedImageFilesPath(BtnGoToPage);
        }

        private bool ShouldSerializeBtnGoToPage()
        {
            if (BtnGoToPage == Owner.ImageFilesPath + "btnGotopage.gif")
                return false;
            else
                return true;
        }

        private void ResetBtnGoToPage()
        {
            ViewState.Remove("BBGoToPg");
        }
    }

}
