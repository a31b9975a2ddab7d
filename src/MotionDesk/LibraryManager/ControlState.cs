namespace torneTec.MotionDesk.LibraryManager
{
    /// <summary>
    /// States of the Library Manager dialog's controls, as switched by
    /// frmLibraryManager.EnableDisableControls.
    /// </summary>
    public enum ControlState
    {
        Clear,
        ClearViews,
        UpdatePreview,
        TORNETEC,
        AddTogrp,
        FlatView,
        Tree,
        TreeMultipleSelection,
        ApplyEnable,
        ApplyDisable,
        CustomerObjectCollapse,
        SearchMenu,
        CutForTORNETECObject,
        CopyForTORNETECObject,
    }
}
