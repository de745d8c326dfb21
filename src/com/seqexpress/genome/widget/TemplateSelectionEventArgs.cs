/*
 * Event data carrying the one template sequence involved in a selection, given to the constructor
 * and exposed as a public field.
 */
using System;
using System.Windows.Forms;
using com.seqexpress.genome.model;
using com.seqexpress.util;
using com.seqexpress.genome.widget;


namespace com.seqexpress.genome.widget{
public class TemplateSelectionEventArgs : EventArgs{
    public TemplateSequence templateSequence;

    public TemplateSelectionEventArgs(TemplateSequence tt){
        this.templateSequence = tt;
    }
}//End class TemplateSelectionEventArgs
}//End Namespace
