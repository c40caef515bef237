/*
 * Runs a file-open dialog that pairs the file chooser with a DataFilePickerDialogue preview panel
 * and filters for .gdv files. ShowDialog builds a new dialog on every call and forwards selection
 * and folder changes to the panel. On success it stores the chosen path in FileName. Set
 * InitialDirectory before calling it, because the value is copied in when the dialog opens.
 * Exceptions are swallowed, and the result set so far is returned.
 */
using System;
using System.Windows.Forms;
using Utilities;

namespace LansaTo
{
    class DataFilePicker
    {
        #region Private Fields
		
		String FFileName;
        String FInitial;
		
		#endregion
		
		public String FileName {
			get { return FFileName; }
            set { SetFileName(value); }
		}

		public String InitialDirectory {
			get { return FInitial; }
			set { SetInitialDirectory (value); }
		}

		public DataFilePicker ()
		{
            // Defaults to the current working directory until InitialDirectory is set.
            FInitial = ".";
		}

        public DialogResult ShowDialog()
        {
            DialogResult result = DialogResult.Cancel;

            try
            {

                string caption = "";

                DataFilePickerDialogue DataDialogue = new DataFilePickerDialogue();
                
                // The filter string separates description and pattern pairs with null characters
                // and ends with an extra one.
                OpenFileDialog ofd = new OpenFileDialog(System.Windows.Forms.Application.OpenForms[0],
                                   "",
                                   caption,
                                   "Dashview Log Files(*.gdv)\0*.gdv\0All Files(*.*)\0*.*\0",
                                    DataDialogue);

                // Both handlers cast the control the dialog passes back to the preview panel
                // before calling into it.
                ofd.SelectionChanged += ofd_SelectionChanged;
                ofd.FolderChanged += ofd_FolderChanged;
                
                ofd.InitialDirectory = FInitial;
                ofd.Title = "Open Dashview Data File";
                
                bool goodFile;
                
                do
                {
                    // Show returns false when the user cancels, and true once a path is available
                    // in SelectedPath.
                    goodFile = ofd.Show();

                    if (!goodFile)
                    {
                        result = DialogResult.Cancel;
                    }
                    else
                    {
                        FFileName = ofd.SelectedPath;
                        result = DialogResult.OK;
                    }
                    
                } while (result == DialogResult.Retry);
                DataDialogue.Dispose();

            }
            catch
            {
            }
            
            return result;
        }
        
        
        
        void ofd_SelectionChanged(System.Windows.Forms.Control userControl, string path)
        {
            (userControl as DataFilePickerDialogue).Preview(path);
        }

        void ofd_FolderChanged(System.Windows.Forms.Control userControl, string path)
        {
            (userControl as DataFilePickerDialogue).FolderChange(path);
        }
		
		protected void SetFileName (String value) {
			FFileName = value;
		}

		protected void SetInitialDirectory (String value) {
			FInitial = value;
		}
    }
}
