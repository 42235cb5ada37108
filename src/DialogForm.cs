/*
 * Builds the installer's themed modal message box entirely in code. One constructor lays out a
 * fixed 640×300 window with a drag strip, a close button, an accent bar, an uppercase heading and
 * the message body. It then adds either one OK button or a No/Yes pair. The error flag switches
 * the accent from blue to red. The static helpers create the dialog, show it modally over an
 * owner, dispose it and turn its DialogResult into the caller's answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DotmSetup {
    internal sealed class DialogForm : ThemedForm {
        public DialogForm(string title, string message, string okText, bool error, bool yesNo, string yesText, string noText) {
            Text=title;
            ClientSize=new Size(640,300);
            StartPosition=FormStartPosition.CenterParent;
            ShowInTaskbar=false;
            var drag=new DragArea();
            // The drag strip stops 60 px short of the right edge so it does not cover the close
            // button placed at x = 592.
            drag.SetBounds(0,0,ClientSize.Width-60,64);
            Controls.Add(drag);
            var close=new WindowButton(true);
            close.SetBounds(ClientSize.Width-48,10,38,28);
            // Closing with the X yields Cancel, so Confirm treats it the same as No.
            close.Click+=delegate{DialogResult=DialogResult.Cancel;Close();};
            Controls.Add(close);
            var line=new Panel{BackColor=error?Theme.Red:Theme.Blue,Location=new Point(38,68),Size=new Size(3,30)};Controls.Add(line);
            var h=new Label{Text=title.ToUpperInvariant(),Font=Theme.TitleSmall,ForeColor=Theme.Text,BackColor=Color.Transparent,AutoSize=true,Location=new Point(52,66)};Controls.Add(h);
            // The body label has a fixed 560×106 size, so text that does not fit is clipped
            // instead of growing the window.
            var body=new Label{Text=message,Font=Theme.Body,ForeColor=Theme.Muted,BackColor=Color.Transparent,AutoSize=false,Location=new Point(40,118),Size=new Size(560,106)};Controls.Add(body);
            if(yesNo){
                var no=new AccentButton{Text=noText,Filled=false,AccentColor=Theme.Muted,Font=Theme.Hud,Location=new Point(342,238),Size=new Size(116,42)};
                no.Click+=delegate{DialogResult=DialogResult.No;Close();};Controls.Add(no);
                var yes=new AccentButton{Text=yesText,AccentColor=error?Theme.Red:Theme.Blue,Font=Theme.Hud,Location=new Point(470,238),Size=new Size(116,42)};
                yes.Click+=delegate{DialogResult=DialogResult.Yes;Close();};Controls.Add(yes);
            } else {
                var ok=new AccentButton{Text=okText,AccentColor=error?Theme.Red:Theme.Blue,Font=Theme.Hud,Location=new Point(460,238),Size=new Size(126,42)};
                ok.Click+=delegate{DialogResult=DialogResult.OK;Close();};Controls.Add(ok);
            }
        }
        public static bool Confirm(IWin32Window owner,string title,string message,string yes,string no){using(var d=new DialogForm(title,message,null,false,true,yes,no))return d.ShowDialog(owner)==DialogResult.Yes;}
        public static void Warning(IWin32Window owner,string title,string message,string ok){using(var d=new DialogForm(title,message,ok,false,false,null,null))d.ShowDialog(owner);}
        public static void Error(IWin32Window owner,string title,string message,string ok){using(var d=new DialogForm(title,message,ok,true,false,null,null))d.ShowDialog(owner);}
    }
}
