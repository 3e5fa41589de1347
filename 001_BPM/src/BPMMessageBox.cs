/*
 * Shows a Windows Forms message box whose text and caption are looked up by resource name in
 * UIStrings and then filled with positional arguments. The shorter Show overload forwards to the
 * longer one with the first button as the default.
 */
using System.Windows.Forms;
using BPM.Resources   ;

namespace BPM
{
   public class BPMMessageBox
   {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public BPMMessageBox() 
      {        
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static DialogResult Show(
              string             textResourceName    ,
              string             captionResourceName ,
              MessageBoxButtons  buttons             ,
              MessageBoxIcon     icon                ,
       params string[]           list)
      {
        return Show(textResourceName, captionResourceName, buttons,icon, MessageBoxDefaultButton.Button1, list);
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static DialogResult Show( 
              string               textResourceName    , 
              string               captionResourceName , 
              MessageBoxButtons    buttons             , 
              MessageBoxIcon       icon                ,
              MessageBoxDefaultButton defaultButton,
       params string[]             list                ) 
      {
      UIStrings resourceManager = new UIStrings();
      string textTemplate = resourceManager[textResourceName];
      string captionTemplate = resourceManager[captionResourceName];
      // The raw templates are kept as fallbacks so a box is still shown if formatting throws.
      string text = textTemplate;
      string caption = captionTemplate;
      // Any exception from string.Format is swallowed, for example a placeholder index past the
      // end of list. If the text formats but the caption then throws, the box shows formatted text
      // with the raw caption template.
      try
      {
        // The list is passed as the whole argument array, so {0} takes list[0]: the template
        // "Delete {0}?" with list ["Task"] gives "Delete Task?".
        text = string.Format(textTemplate, (object[]) list);
        caption = string.Format(captionTemplate, (object[]) list);
      }
      catch
      {
      }
      return MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }
  }
}
