/*
 * Keeps a bank of multiple-choice questions in a BindingList bound to the grid, and writes the
 * whole list to questions.json after every change. Add, edit, delete, import, undo and redo each
 * push a deep copy of the bank onto the undo stack before changing it, then save. Import turns
 * PDF, Word, ODT or text files into plain text and runs a two-pass line parser over it; Excel rows
 * map straight to questions. Column widths live in a separate JSON file and are rescaled whenever
 * the grid resizes or lays out. A ZIP export packs the whole application data folder.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuestionManager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Full path of the bank file. Every save rewrites it in one piece, and a load that fails
        /// to parse leaves a copy next to it with .bak appended.
        /// </summary>
        private readonly string dataFilePath;
        /// <summary>
        /// Path of the JSON map from column DataPropertyName to width in pixels.
        /// </summary>
        private readonly string columnSettingsPath;
        /// <summary>
        /// Load, undo and redo replace this object instead of its contents, and each rebinds the
        /// grid's DataSource to the new list, so code must read the field again rather than keep an
        /// old reference.
        /// </summary>
        private BindingList<Question> questions = new BindingList<Question>();
        /// <summary>
        /// Snapshots taken before each change, newest on top; each entry is its own deep copy from
        /// CopyQuestions, never the live list.
        /// </summary>
        private readonly Stack<List<Question>> undoStack = new Stack<List<Question>>();
        /// <summary>
        /// Filled only by undo, and emptied by every new change in SaveUndoState.
        /// </summary>
        private readonly Stack<List<Question>> redoStack = new Stack<List<Question>>();
        /// <summary>
        /// Older undo snapshots beyond this count are dropped in SaveUndoState.
        /// </summary>
        private const int MAX_UNDO_HISTORY = 50;

        // Default column widths
        private readonly Dictionary<string, int> defaultColumnWidths = new Dictionary<string, int>
        {
            { "Id", 50 },
            { "QuestionText", 618 },
            { "Category", 160 },
            { "CorrectAnswer", 60 }
        };

        // Current column widths (user-modified)
        private Dictionary<string, int> columnWidths = new Dictionary<string, int>();

        // Track previous form size for scaling
        private Size previousFormSize;

        /// <summary>
        /// Order matters here: the data paths must be set before loading, and the widths must be
        /// loaded before SetupDataGridView reads columnWidths through the indexer.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            dataFilePath = Path.Combine(Program.ApplicationDataPath, "questions.json");
            columnSettingsPath = Path.Combine(Program.ApplicationDataPath, "column_settings.json");
            LoadColumnSettings();
            previousFormSize = Size;
            // The list is bound before SetupDataGridView runs; AutoGenerateColumns is still on at
            // that moment, so the grid may build columns from Question's properties, which
            // SetupDataGridView then clears.
            LoadQuestions();
            SetupDataGridView();

            // Enable keyboard shortcuts
            this.KeyPreview = true;
        }

        /// <summary>
        /// Builds columnWidths as the defaults overlaid with saved widths. Example: a file holding
        /// QuestionText 400 and Foo 10 gives QuestionText 400, ignores Foo, and keeps the other
        /// three defaults.
        /// </summary>
        private void LoadColumnSettings()
        {
            // Starting from a copy of the defaults keeps all four keys present when the file is
            // missing, empty or unreadable, which the indexer lookups in SetupDataGridView rely
            // on.
            columnWidths = new Dictionary<string, int>(defaultColumnWidths);
            
            try
            {
                if (File.Exists(columnSettingsPath))
                {
                    string json = File.ReadAllText(columnSettingsPath);
                    var settings = JsonConvert.DeserializeObject<Dictionary<string, int>>(json);
                    
                    if (settings != null)
                    {
                        foreach (var setting in settings)
                        {
                            // Only known column keys are taken, so stray keys in the file never
                            // add entries.
                            if (defaultColumnWidths.ContainsKey(setting.Key))
                            {
                                columnWidths[setting.Key] = setting.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only written to the console; the form still opens with the
                // defaults.
                Console.WriteLine($"Error loading column settings: {ex.Message}");
            }
        }

        /// <summary>
        /// Writes the whole map. It runs after every single width change, including the ones made
        /// by proportional scaling.
        /// </summary>
        private void SaveColumnSettings()
        {
            try
            {
                string json = JsonConvert.SerializeObject(columnWidths, Formatting.Indented);
                File.WriteAllText(columnSettingsPath, json);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error saving column settings: {ex.Message}");
            }
        }

        /// <summary>
        /// Asks for a target ZIP with a timestamped default name and builds it. Errors from
        /// ExportAllProgramData arrive here already wrapped and are shown both in the status bar
        /// and in a message box.
        /// </summary>
        private void btnExportAllData_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "ZIP Archive (*.zip)|*.zip";
                    saveFileDialog.Title = "Export All Program Data";
                    saveFileDialog.FileName = $"QuestionManager_Backup_{DateTime.Now:yyyyMMdd_HHmmss}.zip";

                    // On Cancel nothing is written and the status bar is left as it was.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        ExportAllProgramData(saveFileDialog.FileName);
                        statusLabel.Text = $"✓ All program data exported successfully! | Location: {Path.GetFileName(saveFileDialog.FileName)}";
                    }
                }
            }
            catch (Exception ex)
            {
                statusLabel.Text = $"❌ Error exporting data: {ex.Message}";
                MessageBox.Show($"Error exporting data: {ex.Message}", "Export Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Packs every file under the application data folder into a new ZIP, plus a generated
        /// README.txt entry.
        /// </summary>
        private void ExportAllProgramData(string zipFilePath)
        {
            // SaveQuestions runs first so the archive holds the bank as shown. A failed save shows
            // its own message box and does not stop the export, which then packs the file as it
            // last was on disk.
            try
            {
                // Save current data first
                SaveQuestions();

                // Get the application data directory path
                string sourceDir = Program.ApplicationDataPath;

                // Get all files in the directory (recursively)
                var allFiles = Directory.GetFiles(sourceDir, "*.*", SearchOption.AllDirectories)
                    .Where(file => !file.EndsWith(".tmp", StringComparison.OrdinalIgnoreCase))
                    .ToList();

                // Create a ZIP archive from the directory
                using (var zipStream = new FileStream(zipFilePath, FileMode.Create))
                using (var archive = new System.IO.Compression.ZipArchive(zipStream, System.IO.Compression.ZipArchiveMode.Create))
                {
                    // The file list was taken before the FileStream created the ZIP, so a target
                    // inside the data folder is not packed into itself; .tmp files are left out.
                    // Entry names drop the folder prefix and the leading separator, so a file at
                    // <data>\sets\a.json becomes sets\a.json.
                    foreach (string filePath in allFiles)
                    {
                        // Get relative path from source directory
                        string relativePath = filePath.Substring(sourceDir.Length).TrimStart(Path.DirectorySeparatorChar);
                        
                        // Add file to zip
                        archive.CreateEntryFromFile(filePath, relativePath);
                    }

                    // Also add a metadata file with export information
                    var metadataEntry = archive.CreateEntry("README.txt");
                    // The question count comes from the in-memory list and the file count from the
                    // list above; README.txt itself is not included in that count.
                    using (var writer = new StreamWriter(metadataEntry.Open()))
                    {
                        writer.WriteLine($"Question Manager Data Export");
                        writer.WriteLine($"Export Date: {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
                        writer.WriteLine($"Total Questions: {questions.Count}");
                        writer.WriteLine($"Total Files: {allFiles.Count}");
                        writer.WriteLine();
                        writer.WriteLine("This archive contains all program data including:");
                        writer.WriteLine("- Questions database (questions.json)");
                        writer.WriteLine("- Column settings (column_settings.json)");
                        writer.WriteLine("- Question paper sets (question_sets.json)");
                        writer.WriteLine();
                        writer.WriteLine("To restore, extract these files to the application data directory:");
                        // The absolute data folder path is written into the archive so that a
                        // restore knows where the files belong.
                        writer.WriteLine(sourceDir);
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException; only its message reaches the
                // user.
                throw new Exception("Failed to create backup archive: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Stores each width change under the column's DataPropertyName and writes the settings
        /// file at once. Setting Width from code raises this event too, so scaling and reset pass
        /// through here, and the status bar then names the last column changed.
        /// </summary>
        private void dataGridViewQuestions_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Save column width when user resizes
            if (e.Column != null && !string.IsNullOrEmpty(e.Column.DataPropertyName))
            {
                string propertyName = e.Column.DataPropertyName;
                int newWidth = e.Column.Width;

                columnWidths[propertyName] = newWidth;
                SaveColumnSettings();

                statusLabel.Text = $"✓ Column '{propertyName}' width saved: {newWidth}px";
            }
        }

        /// <summary>
        /// Rescales the columns after every resize in the normal or maximized state; a minimized
        /// window is skipped, since the grid then has no useful width.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
            {
                AdjustColumnWidthsToFormSize();
            }
        }

        /// <summary>
        /// Resize and layout events can arrive before SetupDataGridView has added any columns, so
        /// an empty column set simply returns.
        /// </summary>
        private void AdjustColumnWidthsToFormSize()
        {
            if (dataGridViewQuestions.Columns.Count == 0) return;

            try
            {
                // Errors are only logged to the console, so a bad resize never interrupts the
                // user.
                ScaleAllColumnsProportionally();
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error adjusting column widths: {ex.Message}");
            }
        }

        /// <summary>
        /// Spreads the grid's client width minus 20 pixels over the columns in proportion to the
        /// default widths, with a floor of 50 each; saved widths are not used here. Example: a
        /// client width of 925 gives 905 over the default total of 888, a ratio of about 1.019, so
        /// QuestionText goes 618 to 629, Category 163, CorrectAnswer 61 and Id 50. At a client
        /// width of 300, Id, Category and CorrectAnswer all hit the 50 floor, so the total can
        /// exceed the space.
        /// </summary>
        private void ScaleAllColumnsProportionally()
        {
            int totalFormWidth = dataGridViewQuestions.ClientSize.Width - 20;
            int defaultTotalWidth = defaultColumnWidths.Values.Sum();

            foreach (DataGridViewColumn column in dataGridViewQuestions.Columns)
            {
                // Columns whose DataPropertyName is not among the defaults keep their width.
                if (defaultColumnWidths.ContainsKey(column.DataPropertyName))
                {
                    double scaleRatio = (double)totalFormWidth / defaultTotalWidth;
                    int scaledWidth = (int)(defaultColumnWidths[column.DataPropertyName] * scaleRatio);
                    // Each assignment that changes the width raises ColumnWidthChanged, which
                    // saves the new value.
                    column.Width = Math.Max(scaledWidth, 50);
                }
            }
        }

        /// <summary>
        /// Form-wide shortcuts, seen before the focused control handles the key. Returning true
        /// marks the key as handled, so the grid never gets its own Ctrl+A or Delete handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.A))
            {
                SelectAllQuestions();
                return true;
            }

            if (keyData == Keys.Delete)
            {
                DeleteSelectedQuestions();
                return true;
            }

            // Undo moves a state from the undo stack to the screen, and the current bank goes onto
            // the redo stack.
            if (keyData == (Keys.Control | Keys.Z))
            {
                RestoreQuestions(undoStack, redoStack, "Undo");
                return true;
            }

            // Redo is the mirror image, with the stacks swapped.
            if (keyData == (Keys.Control | Keys.Y))
            {
                RestoreQuestions(redoStack, undoStack, "Redo");
                return true;
            }

            // Any other key is processed as usual.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A deep copy of the bank: edits change the bound Question objects in place, so the undo
        /// history cannot share them.
        /// </summary>
        private List<Question> CopyQuestions()
        {
            // The JSON round trip gives new Question objects that share nothing with the bound
            // ones; only the properties Json.NET serializes are carried over.
            return JsonConvert.DeserializeObject<List<Question>>(JsonConvert.SerializeObject(questions));
        }

        /// <summary>
        /// Records the bank as it was before a change. Only the newest MAX_UNDO_HISTORY copies are
        /// kept, and a new change clears the redo history.
        /// </summary>
        private void SaveUndoState(List<Question> state)
        {
            // Callers pass a snapshot taken before their change, so popping it returns to the
            // state before that change.
            undoStack.Push(state);
            if (undoStack.Count > MAX_UNDO_HISTORY)
            {
                // Example with 51 entries: Take(50) reads the newest 50 from the top, Reverse puts
                // the oldest of those first, and pushing them back restores the original order
                // with the oldest snapshot gone.
                var kept = undoStack.Take(MAX_UNDO_HISTORY).Reverse().ToList();
                undoStack.Clear();
                kept.ForEach(undoStack.Push);
            }
            // A new change starts a new branch of history; redo states from before it no longer
            // follow from the current bank.
            redoStack.Clear();
        }

        /// <summary>
        /// Undo and redo alike: the current bank goes onto the other stack and the last copy on
        /// this one is shown and saved.
        /// </summary>
        private void RestoreQuestions(Stack<List<Question>> from, Stack<List<Question>> to, string action)
        {
            // With an empty stack only the status bar changes; the bank and both stacks stay as
            // they are.
            if (from.Count == 0)
            {
                statusLabel.Text = $"ℹ Nothing to {action.ToLower()}";
                return;
            }

            // The current bank is copied onto the opposite stack before it is replaced, so the
            // step can be reversed. Example: after a delete, Ctrl+Z pushes the post-delete bank
            // onto redo and shows the pre-delete copy, and Ctrl+Y swaps them back.
            to.Push(CopyQuestions());
            // The popped list is wrapped rather than copied again, since it is already a private
            // deep copy. The grid must be rebound because the field now refers to a new list.
            questions = new BindingList<Question>(from.Pop());
            dataGridViewQuestions.DataSource = questions;
            // The restored state is saved at once. SaveUndoState is not called here, so the redo
            // stack survives.
            SaveQuestions();
            statusLabel.Text = $"✓ {action} done | Total: {questions.Count} questions";
        }

        private void resetColumnsMenuItem_Click(object sender, EventArgs e)
        {
            // The columns are sized first: each width change is saved as it happens, and the
            // defaults are then written over those.
            AdjustColumnWidthsToFormSize();
            columnWidths = new Dictionary<string, int>(defaultColumnWidths);
            SaveColumnSettings();
            statusLabel.Text = $"✓ Column widths reset to defaults";
        }

        private void SelectAllQuestions()
        {
            dataGridViewQuestions.SelectAll();
            // RowCount equals the number of questions because AllowUserToAddRows is off, so no
            // placeholder row for new entries is counted.
            statusLabel.Text = $"✓ Selected all {dataGridViewQuestions.RowCount} questions";
        }

        private void DeleteSelectedQuestions()
        {
            // The bound items are collected into a list first, because removing from the
            // BindingList changes the grid's rows and SelectedRows while the loop below runs.
            var selectedRows = dataGridViewQuestions.SelectedRows
                .Cast<DataGridViewRow>()
                .Select(row => row.DataBoundItem as Question)
                .Where(q => q != null)
                .ToList();

            // With nothing selected only the status bar changes, and no undo snapshot is taken.
            if (selectedRows.Count == 0)
            {
                statusLabel.Text = $"ℹ Please select one or more questions to delete";
                return;
            }

            // The snapshot is taken only once a deletion is certain, so an empty selection leaves
            // the undo history untouched.
            SaveUndoState(CopyQuestions());
            foreach (var question in selectedRows)
            {
                // Removing an item from the bound list also removes its row from the grid.
                questions.Remove(question);
            }

            // The bank is saved once after all removals rather than once per row.
            SaveQuestions();

            statusLabel.Text = $"✓ Deleted {selectedRows.Count} question(s) | Press Ctrl+Z to undo";
        }

        private void btnDeleteQuestion_Click(object sender, EventArgs e)
        {
            // The Delete button and the Delete key share this one path.
            DeleteSelectedQuestions();
        }

        /// <summary>
        /// Reads questions.json into a new BindingList and binds the grid. A missing file leaves
        /// the bank empty. A file holding JSON null also leaves it empty, and the status bar then
        /// keeps its designer text.
        /// </summary>
        private void LoadQuestions()
        {
            // Declared outside the try so the catch can tell a failed read, where it is still null
            // and there is nothing to keep, from text that was read but could not be parsed.
            string json = null;
            try
            {
                if (File.Exists(dataFilePath))
                {
                    json = File.ReadAllText(dataFilePath);
                    
                    var questionList = JsonConvert.DeserializeObject<List<Question>>(json);
                    if (questionList != null)
                    {
                        questions = new BindingList<Question>(questionList);
                        statusLabel.Text = $"{questions.Count} questions loaded from: {dataFilePath}";
                    }
                }
                else
                {
                    statusLabel.Text = "No existing data found. Starting with empty question bank.";
                }
            }
            catch (Exception ex)
            {
                // The next save rewrites questions.json, so text that could not be read is kept aside.
                if (json != null)
                {
                    File.WriteAllText(dataFilePath + ".bak", json);
                }
                MessageBox.Show($"Error loading questions: {ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Binding happens on every path, including after an error, so the grid always shows
            // the current list, empty or not.
            dataGridViewQuestions.DataSource = questions;
            AdjustColumnWidthsToFormSize();
        }

        /// <summary>
        /// Every layout pass rescales the columns, so widths follow the grid even when a size
        /// change does not come through OnResize.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            AdjustColumnWidthsToFormSize();
        }

        /// <summary>
        /// Rewrites the whole file from the current list. Failures are shown in a message box and
        /// not rethrown, so callers carry on regardless of the result.
        /// </summary>
        private void SaveQuestions()
        {
            try
            {
                string json = JsonConvert.SerializeObject(questions, Formatting.Indented);
                File.WriteAllText(dataFilePath, json);
                statusLabel.Text = $"Saved {questions.Count} questions at {DateTime.Now:HH:mm:ss}";
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving questions: {ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces any columns with four fixed ones, bound by DataPropertyName to Question
        /// properties named like the defaultColumnWidths keys. Turning AutoGenerateColumns off
        /// first keeps later rebinding after undo or redo from adding property columns back.
        /// </summary>
        private void SetupDataGridView()
        {
            dataGridViewQuestions.AutoGenerateColumns = false;
            dataGridViewQuestions.Columns.Clear();

            // columnWidths always holds these four keys after LoadColumnSettings, so the indexer
            // cannot miss. The widths set here are then replaced by the proportional scaling at
            // the end.
            dataGridViewQuestions.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Id",
                HeaderText = "ID",
                Width = columnWidths["Id"]
            });

            dataGridViewQuestions.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "QuestionText",
                HeaderText = "Question",
                Width = columnWidths["QuestionText"]
            });

            dataGridViewQuestions.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Category",
                HeaderText = "Category",
                Width = columnWidths["Category"]
            });

            dataGridViewQuestions.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "CorrectAnswer",
                HeaderText = "Answer",
                Width = columnWidths["CorrectAnswer"]
            });

            AdjustColumnWidthsToFormSize();
        }

        /// <summary>
        /// Opens QuestionForm for a new question; only OK together with a non-null Question adds
        /// it.
        /// </summary>
        private void btnAddQuestion_Click(object sender, EventArgs e)
        {
            using (var form = new QuestionForm())
            {
                if (form.ShowDialog() == DialogResult.OK && form.Question != null)
                {
                    // The snapshot is taken before the Id is set and the question added, so undo
                    // removes it again. Id example: existing Ids 3 and 7 give 8, and an empty bank
                    // gives 0 + 1 = 1 through DefaultIfEmpty.
                    SaveUndoState(CopyQuestions());
                    // The new Id is one more than the highest Id in the bank.
                    form.Question.Id = questions.Select(q => q.Id).DefaultIfEmpty().Max() + 1;
                    questions.Add(form.Question);
                    SaveQuestions();
                    statusLabel.Text = $"✓ Question added successfully! | Total: {questions.Count} questions";
                }
                else
                {
                    statusLabel.Text = $"ℹ Question addition cancelled";
                }
            }
        }

        /// <summary>
        /// Edits the current row's Question in place through QuestionForm.
        /// </summary>
        private void btnEditQuestion_Click(object sender, EventArgs e)
        {
            if (dataGridViewQuestions.CurrentRow?.DataBoundItem is Question question)
            {
                // QuestionForm receives the live object, so this copy has to be taken before the
                // dialog opens. It is pushed only if the user confirms.
                var before = CopyQuestions();
                using (var form = new QuestionForm(question))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        SaveUndoState(before);
                        SaveQuestions();
                        // Refresh repaints the rows, since the bound object changed while the list
                        // itself did not.
                        dataGridViewQuestions.Refresh();
                        statusLabel.Text = $"✓ Question updated successfully!";
                    }
                    else
                    {
                        statusLabel.Text = $"ℹ Question edit cancelled";
                    }
                }
            }
            else
            {
                statusLabel.Text = $"ℹ Please select a question to edit";
            }
        }

        private void btnGeneratePaper_Click(object sender, EventArgs e)
        {
            // With an empty bank the paper form is never opened.
            if (questions.Count == 0)
            {
                statusLabel.Text = $"ℹ No questions available to generate paper";
                return;
            }

            // The form gets a new list holding the same Question objects, so adding or removing
            // items there does not change the bank.
            using (var form = new GeneratePaperForm(questions.ToList()))
            {
                form.ShowDialog();
                statusLabel.Text = $"✓ Paper generation completed";
            }
        }

        /// <summary>
        /// Reads one file, chooses an importer by extension, and appends the parsed questions to
        /// the bank.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "PDF files (*.pdf)|*.pdf|Word documents (*.docx;*.doc)|*.docx;*.doc|OpenDocument Text (*.odt)|*.odt|Text files (*.txt)|*.txt|Excel files (*.xlsx;*.xls)|*.xlsx;*.xls|All files (*.*)|*.*";
                openFileDialog.Title = "Import Questions from File";
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string filePath = openFileDialog.FileName;
                        // Lower-casing lets ".PDF" and ".pdf" take the same branch.
                        string fileExtension = Path.GetExtension(filePath).ToLower();

                        // The category is asked before the format is checked, so an unsupported
                        // file is reported only after this dialog.
                        string selectedCategory = PromptForCategorySelection();
                        if (selectedCategory == null)
                        {
                            statusLabel.Text = $"ℹ Import cancelled by user (no category selected)";
                            return;
                        }

                        // The snapshot is taken before any importer runs, because every importer
                        // appends straight into questions.
                        var before = CopyQuestions();
                        int importedCount = 0;

                        switch (fileExtension)
                        {
                            case ".pdf":
                                importedCount = ImportFromPdf(filePath, selectedCategory);
                                break;
                            case ".txt":
                                importedCount = ImportFromText(filePath, selectedCategory);
                                break;
                            case ".xlsx":
                            case ".xls":
                                importedCount = ImportFromExcel(filePath, selectedCategory);
                                break;
                            case ".docx":
                            case ".doc":
                                importedCount = ImportFromWord(filePath, selectedCategory);
                                break;
                            case ".odt":
                                importedCount = ImportFromOdt(filePath, selectedCategory);
                                break;
                            // Extensions such as the All files filter can lead here; nothing has
                            // been added at this point.
                            default:
                                statusLabel.Text = $"❌ Unsupported file format";
                                return;
                        }

                        // Undo state and the save happen only when something was added; a count of
                        // zero leaves both the history and the file untouched.
                        if (importedCount > 0)
                        {
                            SaveUndoState(before);
                            SaveQuestions();
                            statusLabel.Text = $"✓ Successfully imported {importedCount} questions! | Total: {questions.Count} questions";
                        }
                        else
                        {
                            statusLabel.Text = $"ℹ No valid questions were imported";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Import errors reach only the status bar, with each wrapping layer's
                        // prefix included, for example "Error reading PDF: ...".
                        statusLabel.Text = $"❌ Error importing file: {ex.Message}";
                    }
                }
                else
                {
                    statusLabel.Text = $"ℹ Import cancelled";
                }
            }
        }

        /// <summary>
        /// Shows a small modal dialog with the bank's existing categories and returns the choice, a
        /// trimmed new name, or null on Cancel or close. An invalid choice shows a message and
        /// opens a fresh dialog by recursion, so the user leaves only with a real category or by
        /// cancelling.
        /// </summary>
        private string PromptForCategorySelection()
        {
            // Blank categories are skipped and duplicates merged; sorting uses the default string
            // comparer.
            var categories = questions.Select(q => q.Category)
                .Where(c => !string.IsNullOrWhiteSpace(c))
                .Distinct()
                .OrderBy(c => c)
                .ToList();

            // Inserting at index 0 twice leaves "Select category..." at 0 and "Add new..." at 1,
            // ahead of the real names.
            categories.Insert(0, "Add new...");
            categories.Insert(0, "Select category...");

            using (Form dialog = new Form())
            {
                dialog.Width = 420;
                dialog.Height = 160;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Text = "Select Category for Imported Questions";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;

                Label lbl = new Label() { Left = 12, Top = 12, Text = "Choose a category to apply to all imported questions:", AutoSize = true };
                ComboBox combo = new ComboBox() { Left = 12, Top = 36, Width = 380, DropDownStyle = ComboBoxStyle.DropDownList };
                combo.Items.AddRange(categories.ToArray());
                // The dialog starts on the placeholder, so pressing OK at once brings up the
                // Category Required message.
                combo.SelectedIndex = 0;

                // Hidden until "Add new..." is chosen, and its text is read only in that case.
                TextBox newCategoryBox = new TextBox() { Left = 12, Top = 68, Width = 380, Visible = false };

                // DialogResult on the buttons closes the dialog with that result without any click
                // handler; AcceptButton and CancelButton map Enter and Esc to them.
                Button ok = new Button() { Text = "OK", Left = 230, Width = 80, Top = 96, DialogResult = DialogResult.OK };
                Button cancel = new Button() { Text = "Cancel", Left = 318, Width = 80, Top = 96, DialogResult = DialogResult.Cancel };

                dialog.Controls.Add(lbl);
                dialog.Controls.Add(combo);
                dialog.Controls.Add(newCategoryBox);
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                combo.SelectedIndexChanged += (s, e) =>
                {
                    if (combo.SelectedItem != null && combo.SelectedItem.ToString() == "Add new...")
                    {
                        newCategoryBox.Visible = true;
                        newCategoryBox.Focus();
                    }
                    else
                    {
                        newCategoryBox.Visible = false;
                    }
                };

                // Owned by this form, so CenterParent centres it over the main window.
                var result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    var sel = combo.SelectedItem?.ToString();
                    if (sel == "Add new...")
                    {
                        string newCat = newCategoryBox.Text?.Trim() ?? "";
                        if (string.IsNullOrWhiteSpace(newCat))
                        {
                            MessageBox.Show("Please enter a valid category name.", "Invalid Category", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A blank new name reopens the whole prompt, and the earlier selection
                            // is not kept.
                            return PromptForCategorySelection();
                        }
                        return newCat;
                    }
                    else if (sel == "Select category...")
                    {
                        MessageBox.Show("Please choose a category (or select Add new...)", "Category Required", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return PromptForCategorySelection();
                    }

                    return sel;
                }

                return null; // cancelled
            }
        }

        /// <summary>
        /// Each layer rethrows with its own prefix and no inner exception. A missing content.xml
        /// therefore reaches the status bar as "Error reading ODT document: Error extracting text
        /// from ODT: Could not find content.xml in ODT file".
        /// </summary>
        private int ImportFromOdt(string filePath, string category)
        {
            try
            {
                string text = ExtractTextFromOdt(filePath);
                return ParseQuestionsFromText(text, category);
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading ODT document: " + ex.Message);
            }
        }

        private string ExtractTextFromOdt(string filePath)
        {
            try
            {
                // An ODT file is a ZIP package, and its document body is the content.xml entry.
                using (var archive = System.IO.Compression.ZipFile.OpenRead(filePath))
                {
                    var contentEntry = archive.GetEntry("content.xml");
                    if (contentEntry == null)
                    {
                        throw new Exception("Could not find content.xml in ODT file");
                    }

                    using (var stream = contentEntry.Open())
                    using (var reader = new StreamReader(stream))
                    {
                        string xmlContent = reader.ReadToEnd();
                        return ExtractTextFromOdtXml(xmlContent);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error extracting text from ODT: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns one trimmed line for each non-blank text paragraph, in document order.
        /// </summary>
        private string ExtractTextFromOdtXml(string xmlContent)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xmlContent);

                System.Xml.XmlNamespaceManager ns = new System.Xml.XmlNamespaceManager(doc.NameTable);
                // XPath needs the text prefix registered against the OpenDocument namespace URI,
                // or //text:p would not resolve.
                ns.AddNamespace("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                ns.AddNamespace("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

                System.Text.StringBuilder text = new System.Text.StringBuilder();

                // The // axis finds paragraphs at any depth, including inside lists and tables;
                // text held only in other element types is not collected.
                System.Xml.XmlNodeList paragraphs = doc.SelectNodes("//text:p", ns);
                if (paragraphs != null)
                {
                    foreach (System.Xml.XmlNode paragraph in paragraphs)
                    {
                        string paragraphText = paragraph.InnerText?.Trim();
                        if (!string.IsNullOrWhiteSpace(paragraphText))
                        {
                            text.AppendLine(paragraphText);
                        }
                    }
                }

                return text.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("Error parsing ODT XML content: " + ex.Message);
            }
        }

        private int ImportFromWord(string filePath, string category)
        {
            try
            {
                string text = ExtractTextFromWord(filePath);
                return ParseQuestionsFromText(text, category);
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading Word document: " + ex.Message);
            }
        }

        /// <summary>
        /// Chooses the reader by extension; btnImport_Click sends only .docx and .doc here.
        /// </summary>
        private string ExtractTextFromWord(string filePath)
        {
            try
            {
                if (filePath.ToLower().EndsWith(".docx"))
                {
                    return ExtractTextFromDocx(filePath);
                }
                else if (filePath.ToLower().EndsWith(".doc"))
                {
                    return ExtractTextFromDoc(filePath);
                }
                else
                {
                    throw new Exception("Unsupported Word document format");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error extracting text from Word document: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the package read-only with the Open XML SDK. Elements returns direct children
        /// only, so paragraphs nested in tables or other containers are not read.
        /// </summary>
        private string ExtractTextFromDocx(string filePath)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();

            using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument wordDoc = 
                DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(filePath, false))
            {
                // A package with no main part or no body yields empty text rather than an error.
                DocumentFormat.OpenXml.Wordprocessing.Body body = wordDoc.MainDocumentPart?.Document.Body;
                if (body != null)
                {
                    foreach (DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph in body.Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>())
                    {
                        string paragraphText = GetTextFromParagraph(paragraph);
                        if (!string.IsNullOrWhiteSpace(paragraphText))
                        {
                            text.AppendLine(paragraphText);
                        }
                    }
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// Joins the Text elements of the paragraph's direct Run children. Runs nested in other
        /// elements such as hyperlinks, and tab or break elements, add nothing.
        /// </summary>
        private string GetTextFromParagraph(DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (DocumentFormat.OpenXml.Wordprocessing.Run run in paragraph.Elements<DocumentFormat.OpenXml.Wordprocessing.Run>())
            {
                foreach (DocumentFormat.OpenXml.Wordprocessing.Text textElement in run.Elements<DocumentFormat.OpenXml.Wordprocessing.Text>())
                {
                    text.Append(textElement.Text);
                }
            }
            return text.ToString().Trim();
        }

        /// <summary>
        /// Tries Word automation first and, on any failure, falls back to scanning raw bytes; the
        /// automation error is discarded.
        /// </summary>
        private string ExtractTextFromDoc(string filePath)
        {
            try
            {
                return ExtractTextFromDocUsingInterop(filePath);
            }
            catch
            {
                return ExtractTextFromDocSimple(filePath);
            }
        }

        /// <summary>
        /// Starts Word through COM, opens the file read-only and hidden, and returns the whole
        /// document text. Word separates paragraphs with carriage returns, which the parser splits
        /// on.
        /// </summary>
        private string ExtractTextFromDocUsingInterop(string filePath)
        {
            try
            {
                Microsoft.Office.Interop.Word.Application wordApp = 
                    new Microsoft.Office.Interop.Word.ApplicationClass();
                Microsoft.Office.Interop.Word.Document doc = null;

                try
                {
                    object filename = filePath;
                    object confirmConversions = Type.Missing;
                    object readOnly = true;
                    object addToRecentFiles = Type.Missing;
                    object passwordDocument = Type.Missing;
                    object passwordTemplate = Type.Missing;
                    object revert = Type.Missing;
                    object writePasswordDocument = Type.Missing;
                    object writePasswordTemplate = Type.Missing;
                    object format = Type.Missing;
                    object encoding = Type.Missing;
                    object visible = false;
                    object openAndRepair = Type.Missing;
                    object documentDirection = Type.Missing;
                    object noEncodingDialog = Type.Missing;
                    object xmlTransform = Type.Missing;

                    doc = wordApp.Documents.Open(ref filename, ref confirmConversions,
                                                ref readOnly, ref addToRecentFiles, ref passwordDocument,
                                                ref passwordTemplate, ref revert, ref writePasswordDocument,
                                                ref writePasswordTemplate, ref format, ref encoding,
                                                ref visible, ref openAndRepair, ref documentDirection,
                                                ref noEncodingDialog, ref xmlTransform);

                    // The finally block still runs after this return, so the document and Word are
                    // closed before the text reaches the caller.
                    return doc.Content.Text;
                }
                finally
                {
                    // doc stays null when Open fails; then only Word itself is quit and released.
                    if (doc != null)
                    {
                        // Closing with saveChanges false leaves the source file unchanged.
                        object saveChanges = false;
                        object originalFormat = Type.Missing;
                        object routeDocument = Type.Missing;
                        doc.Close(ref saveChanges, ref originalFormat, ref routeDocument);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(doc);
                    }
                    object saveChanges2 = Type.Missing;
                    object originalFormat2 = Type.Missing;
                    object routeDocument2 = Type.Missing;
                    wordApp.Quit(ref saveChanges2, ref originalFormat2, ref routeDocument2);
                    // Releasing the COM reference lets the Word process end instead of lingering
                    // after Quit.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApp);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error using Word Interop: " + ex.Message);
            }
        }

        /// <summary>
        /// Last resort for .doc: decodes the raw bytes with the platform default encoding and keeps
        /// runs of printable text. The pattern needs 10 or more characters outside the ASCII
        /// control range, and only runs longer than 20 are kept, so a 15-character run is dropped
        /// and a 21-character run becomes its own line.
        /// </summary>
        private string ExtractTextFromDocSimple(string filePath)
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(filePath);
                string content = System.Text.Encoding.Default.GetString(bytes);

                System.Text.RegularExpressions.MatchCollection matches = 
                    System.Text.RegularExpressions.Regex.Matches(content, @"[^\x00-\x1F\x7F]{10,}");
                System.Text.StringBuilder text = new System.Text.StringBuilder();

                foreach (System.Text.RegularExpressions.Match match in matches)
                {
                    if (match.Value.Length > 20)
                    {
                        text.AppendLine(match.Value);
                    }
                }

                return text.ToString();
            }
            catch (Exception ex)
            {
                // The message points the user to .docx, which the Open XML reader handles.
                throw new Exception("Could not extract text from .doc file: " + ex.Message + 
                    ". Please convert to .docx format.");
            }
        }

        private int ImportFromPdf(string filePath, string category)
        {
            try
            {
                string text = ExtractTextFromPdf(filePath);
                return ParseQuestionsFromText(text, category);
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading PDF: " + ex.Message);
            }
        }

        /// <summary>
        /// Extracts text page by page with iText, whose pages are numbered from 1. A new strategy
        /// is made for each page because a strategy keeps the text it has been given.
        /// </summary>
        private string ExtractTextFromPdf(string filePath)
        {
            using (var pdfReader = new iText.Kernel.Pdf.PdfReader(filePath))
            using (var pdfDocument = new iText.Kernel.Pdf.PdfDocument(pdfReader))
            {
                System.Text.StringBuilder text = new System.Text.StringBuilder();

                for (int page = 1; page <= pdfDocument.GetNumberOfPages(); page++)
                {
                    iText.Kernel.Pdf.Canvas.Parser.Listener.LocationTextExtractionStrategy strategy = 
                        new iText.Kernel.Pdf.Canvas.Parser.Listener.LocationTextExtractionStrategy();
                    string pageText = iText.Kernel.Pdf.Canvas.Parser.PdfTextExtractor.GetTextFromPage(
                        pdfDocument.GetPage(page), strategy);

                    // The parser applies the same cleanup again later; a second pass changes
                    // nothing further.
                    pageText = FixTextEncoding(pageText);
                    text.AppendLine(pageText);
                }

                return text.ToString();
            }
        }

        /// <summary>
        /// Replaces the Unicode replacement character with an apostrophe and expands the fi, fl,
        /// ff, ffi and ffl ligature characters into plain letters. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private string FixTextEncoding(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            return text.Replace("�", "'")
                      .Replace("ﬁ", "fi")
                      .Replace("ﬂ", "fl")
                      .Replace("ﬀ", "ff")
                      .Replace("ﬃ", "ffi")
                      .Replace("ﬄ", "ffl");
        }

        private int ImportFromText(string filePath, string category)
        {
            // Uses File.ReadAllText's default UTF-8 decoding, which also honours a byte order
            // mark.
            string text = File.ReadAllText(filePath);
            return ParseQuestionsFromText(text, category);
        }

        /// <summary>
        /// Reads the first worksheet with EPPlus, one question per row from row 2, with row 1
        /// treated as a header. Columns: 1 question text, 2 to 5 options A to D, 6 correct answer,
        /// 7 an optional category that overrides the chosen one. Rows with blank question text or
        /// no usable answer are skipped and not counted.
        /// </summary>
        private int ImportFromExcel(string filePath, string category)
        {
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(filePath)))
            {
                if (package.Workbook.Worksheets.Count == 0)
                    throw new Exception("No worksheets found in the Excel file.");

                OfficeOpenXml.ExcelWorksheet worksheet = package.Workbook.Worksheets[0];
                if (worksheet.Dimension == null)
                    throw new Exception("Worksheet is empty.");

                // Dimension is null for an empty sheet, which is why it is checked above before
                // its Rows are read.
                int rowCount = worksheet.Dimension.Rows;
                int importedCount = 0;

                for (int row = 2; row <= rowCount; row++)
                {
                    if (string.IsNullOrWhiteSpace(worksheet.Cells[row, 1].Text))
                        continue;

                    string questionText = worksheet.Cells[row, 1].Text;
                    if (string.IsNullOrWhiteSpace(questionText))
                        continue;

                    // The Id is worked out again for every row from the live bank, which already
                    // holds the rows added so far, so a batch gets consecutive Ids: 11, 12, 13
                    // after a highest Id of 10.
                    Question question = new Question
                    {
                        Id = questions.Select(q => q.Id).DefaultIfEmpty().Max() + 1,
                        QuestionText = questionText,
                        OptionA = worksheet.Cells[row, 2]?.Text?.Trim() ?? "",
                        OptionB = worksheet.Cells[row, 3]?.Text?.Trim() ?? "",
                        OptionC = worksheet.Cells[row, 4]?.Text?.Trim() ?? "",
                        OptionD = worksheet.Cells[row, 5]?.Text?.Trim() ?? "",
                        Category = string.IsNullOrWhiteSpace(worksheet.Cells[row, 7]?.Text) ? category : worksheet.Cells[row, 7].Text.Trim()
                    };

                    // The first character of the trimmed, upper-cased cell is used if it is A to
                    // D, so "b" and "B) Paris" both give 'B'.
                    string correctAnswerText = worksheet.Cells[row, 6]?.Text?.ToUpper()?.Trim() ?? "";
                    if (correctAnswerText.Length > 0 && "ABCD".Contains(correctAnswerText[0]))
                    {
                        question.CorrectAnswer = correctAnswerText[0];
                    }
                    else
                    {
                        // Otherwise the first A to D anywhere in the cell is used: "Option C"
                        // starts with 'O', and the search then finds 'C'.
                        string cellText = worksheet.Cells[row, 6]?.Text?.ToUpper();
                        System.Text.RegularExpressions.Match match = 
                            System.Text.RegularExpressions.Regex.Match(cellText ?? "", "([ABCD])");
                        if (match.Success)
                        {
                            question.CorrectAnswer = match.Groups[1].Value[0];
                        }
                        else
                        {
                            // A row with no answer letter at all is skipped before anything is
                            // added, so its computed Id is simply not used.
                            continue;
                        }
                    }

                    // Rows go straight into the bound list as they are read.
                    questions.Add(question);
                    importedCount++;
                }

                return importedCount;
            }
        }
        /// <summary>
        /// Turns raw extracted text into questions appended to the bank, and returns how many were
        /// added. It works in two passes. The first drops header and footer lines and joins wrapped
        /// lines. The second builds Question objects line by line. A question is kept only if it
        /// has non-blank text and at least one option once the next question line or the end of
        /// input is reached, and a CorrectAnswer of A to D, inline or from the answer key. Anything
        /// else is silently dropped and not counted.
        /// </summary>
        private int ParseQuestionsFromText(string text, string category)
        {
            // Running the cleanup here also covers text from sources other than PDF.
            text = FixTextEncoding(text);
            // Splitting on both \r and \n with empty entries removed treats \r\n, \n and Word's
            // bare \r the same way.
            var lines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(l => l.Trim())
                            .Where(l => !string.IsNullOrWhiteSpace(l))
                            .ToList();

            // merge wrapped lines
            var mergedLines = new List<string>();
            for (int i = 0; i < lines.Count; i++)
            {
                string current = lines[i];

                // Any other line whose uppercase form contains one of the header words is discarded
                // before merging. This covers whole real lines, such as wrapped text mentioning
                // "PAGE" or "QUESTIONS", not only true page headers.
                if (IsPageHeaderOrFooter(current))
                    continue;

                // Lines that start something (a question, option, answer or key entry) always stay
                // separate.
                if (IsQuestionLine(current) || IsOptionLine(current) || IsAnswerLine(current) || LooksLikeStandaloneAnswerKeyLine(current))
                {
                    mergedLines.Add(current);
                }
                else
                {
                    // Any other line continues the previous one unless that one is an option or
                    // answer line. Example: "1. What is the" followed by "capital of France?"
                    // becomes "1. What is the capital of France?". After an option line the text
                    // stays separate, and the second pass attaches it to the last option.
                    if (mergedLines.Count > 0 && !IsOptionLine(mergedLines.Last()) && !IsAnswerLine(mergedLines.Last()))
                    {
                        mergedLines[mergedLines.Count - 1] = mergedLines.Last() + " " + current;
                    }
                    else
                    {
                        mergedLines.Add(current);
                    }
                }
            }

            // parse into questions and capture inline answers
            int importedCount = 0;
            // currentQ is the question being built. optCount counts option lines read, not
            // distinct letters, so a repeated "A." overwrites OptionA and still adds to the count.
            Question currentQ = null;
            int optCount = 0;

            List<string> answerKeyLines = new List<string>();
            // The questions read from this text, and the same questions by their printed number.
            List<Question> parsed = new List<Question>();
            Dictionary<int, Question> parsedByNumber = new Dictionary<int, Question>();

            for (int i = 0; i < mergedLines.Count; i++)
            {
                string line = mergedLines[i];

                // This test runs before IsQuestionLine. A line such as "12. A" or one starting with a
                // key word is collected for the answer key and never starts a question, even
                // though it also matches the question pattern.
                if (LooksLikeAnswerKeyBlock(line))
                {
                    answerKeyLines.Add(line);
                    continue;
                }

                if (IsQuestionLine(line))
                {
                    // A finished question is kept only with non-blank text and at least one
                    // option. One without options is dropped here but stays in parsedByNumber,
                    // where a key entry for it has no effect.
                    if (currentQ != null && !string.IsNullOrWhiteSpace(currentQ.QuestionText) && optCount > 0)
                    {
                        parsed.Add(currentQ);
                    }

                    string qText = ExtractQuestionText(line);
                    // The question's number is the first run of 1 to 3 digits in the line, so
                    // "Q12) ..." maps to 12. A repeated number points to the later question, so a
                    // key entry reaches only that one.
                    currentQ = new Question { QuestionText = qText, Category = category };
                    // Answer-key lines are matched against the number printed before the question.
                    parsedByNumber[int.Parse(System.Text.RegularExpressions.Regex.Match(line, @"\d{1,3}").Value)] = currentQ;
                    optCount = 0;
                }
                else if (currentQ != null && IsOptionLine(line))
                {
                    // Only reached after IsOptionLine has passed, which ExtractOption needs as its
                    // precondition.
                    var option = ExtractOption(line);
                    if (option != null)
                    {
                        switch (option.Value.optionChar)
                        {
                            case 'A': currentQ.OptionA = option.Value.optionText; break;
                            case 'B': currentQ.OptionB = option.Value.optionText; break;
                            case 'C': currentQ.OptionC = option.Value.optionText; break;
                            case 'D': currentQ.OptionD = option.Value.optionText; break;
                        }
                        optCount++;
                    }
                }
                else if (currentQ != null && optCount > 0 && IsAnswerLine(line))
                {
                    // ExtractAnswer takes the first standalone letter: "Answer: C" gives 'C',
                    // because the A of ANSWER is not a whole word.
                    char? ans = ExtractAnswer(line);
                    if (ans != null && "ABCD".Contains(ans.Value))
                    {
                        currentQ.CorrectAnswer = ans.Value;
                    }
                    else
                    {
                        // Fallback: the first letter a to d anywhere in the line, upper-cased.
                        var m = System.Text.RegularExpressions.Regex.Match(line, @"([A-Da-d])");
                        if (m.Success)
                            currentQ.CorrectAnswer = char.ToUpper(m.Groups[1].Value[0]);
                    }
                }
                else
                {
                    // Free text before any option, an answer-like line too, extends the question
                    // text. Free text after an option extends the last filled option.
                    if (currentQ != null && optCount == 0)
                    {
                        currentQ.QuestionText += " " + line;
                    }
                    else if (currentQ != null && optCount > 0 && !IsOptionLine(line) && !IsAnswerLine(line))
                    {
                        AttachToLastOption(currentQ, line);
                    }
                }
            }

            // The last question has no following question line, so it is checked here after the
            // loop.
            if (currentQ != null && !string.IsNullOrWhiteSpace(currentQ.QuestionText) && optCount > 0)
            {
                parsed.Add(currentQ);
            }

            // If we found an answer key block, try to apply by number
            if (parsed.Count > 0 && answerKeyLines.Count > 0)
            {
                // Keys are applied after inline answers, so a key entry overrides an inline answer
                // for the same number.
                TryApplyAnswerKeysFromBlocks(answerKeyLines, parsedByNumber);
            }

            // A question joins the bank only with an answer A to D, given inline or by the key. Its
            // Id is one more than the highest Id in the bank.
            foreach (var q in parsed)
            {
                // A question that never received an answer still holds the default char, which is
                // not in "ABCD", so it is dropped. Example: with a highest bank Id of 10, three
                // accepted questions get 11, 12 and 13, because each Add raises the maximum.
                if ("ABCD".Contains(char.ToUpper(q.CorrectAnswer)))
                {
                    q.Id = questions.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                    questions.Add(q);
                    importedCount++;
                }
            }

            return importedCount;
        }

        /// <summary>
        /// Applies "number + letter" pairs from collected key lines to the imported questions that
        /// were printed with that number. Example: "1-A 2-c" sets question 1 to 'A' and question 2
        /// to 'C'. Numbers with no matching question are ignored.
        /// </summary>
        private void TryApplyAnswerKeysFromBlocks(List<string> answerKeyLines, Dictionary<int, Question> parsedByNumber)
        {
            // Extract all numbers followed by letters
            string combined = string.Join(" ", answerKeyLines);
            // The separator is optional here, unlike in LooksLikeAnswerKeyBlock, so "3 B" inside a
            // collected key line also counts. A later pair for the same number overwrites an
            // earlier one.
            var matches = System.Text.RegularExpressions.Regex.Matches(combined, @"(\d{1,3})\s*[\.\-\:\)]?\s*([A-Da-d])");
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                int qnum = int.Parse(m.Groups[1].Value);
                char ans = char.ToUpper(m.Groups[2].Value[0]);
                if (parsedByNumber.TryGetValue(qnum, out var question))
                {
                    question.CorrectAnswer = ans;
                }
            }
        }

        /// <summary>
        /// Appends to the highest filled option, checking D down to A. That is the last option read
        /// only when options arrive in order; with no filled option the line is dropped.
        /// </summary>
        private void AttachToLastOption(Question q, string continuationLine)
        {
            if (!string.IsNullOrWhiteSpace(q.OptionD)) q.OptionD = q.OptionD + " " + continuationLine;
            else if (!string.IsNullOrWhiteSpace(q.OptionC)) q.OptionC = q.OptionC + " " + continuationLine;
            else if (!string.IsNullOrWhiteSpace(q.OptionB)) q.OptionB = q.OptionB + " " + continuationLine;
            else if (!string.IsNullOrWhiteSpace(q.OptionA)) q.OptionA = q.OptionA + " " + continuationLine;
        }

        /// <summary>
        /// True when the upper-cased line contains ANSWER or CORRECT anywhere, or starts with ANS
        /// or KEY, so plain text such as "which is correct" counts. In the parser this matters only
        /// after the question and option tests have failed.
        /// </summary>
        private bool IsAnswerLine(string line)
        {
            if (string.IsNullOrWhiteSpace(line)) return false;
            string u = line.ToUpper();
            if (u.Contains("ANSWER") || u.Contains("CORRECT") || u.StartsWith("ANS") || u.StartsWith("KEY")) return true;
            return System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*(Answer|Ans|Correct|Key)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Returns the first A to D standing as a whole word in the upper-cased line, or null.
        /// </summary>
        private char? ExtractAnswer(string line)
        {
            if (string.IsNullOrWhiteSpace(line)) return null;
            var m = System.Text.RegularExpressions.Regex.Match(line.ToUpper(), @"\b([A-D])\b");
            if (m.Success) return m.Groups[1].Value[0];
            return null;
        }

        private bool IsPageHeaderOrFooter(string line)
        {
            // Blank lines count as headers and are dropped; the parser has already removed them
            // before this point.
            if (string.IsNullOrWhiteSpace(line)) return true;
            // These are tested with Contains on the uppercase line, not as whole-line matches. A
            // question or option line is never a header.
            string[] headers = { "DIRECTOR OF PHOTOGRAPHY", "EXAM PAPER", "===== PAGE", "ANSWER KEY", "CONTENTS", "PAGE", "QUESTIONS" };
            return !IsQuestionLine(line) && !IsOptionLine(line) && headers.Any(header => line.ToUpper().Contains(header));
        }

        /// <summary>
        /// A question line starts with an optional Q or Question, 1 to 3 digits and one of . ) - :,
        /// as in "7. text", "Q12) text" or "Question 3: text". The Q is case-sensitive here. "2020.
        /// text" fails, because at most three digits may come before the separator.
        /// </summary>
        private bool IsQuestionLine(string line)
        {
            if (string.IsNullOrWhiteSpace(line)) return false;
            return System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*(?:Q(?:uestion)?\s*)?\d{1,3}\s*[\.\)\-:]");
        }

        private string ExtractQuestionText(string line)
        {
            // Strips the number and separators and returns the rest; "1.) Who?" gives "Who?"
            // because the separator class may repeat. A line with no separator falls to the second
            // pattern, and one without digits is returned trimmed.
            var m = System.Text.RegularExpressions.Regex.Match(line, @"^\s*(?:Q(?:uestion)?\s*)?(\d{1,3})\s*[\.\)\-:]+\s*(.+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (m.Success) return m.Groups[2].Value.Trim();
            var m2 = System.Text.RegularExpressions.Regex.Match(line, @"^\s*\d{1,3}\s*(.+)");
            if (m2.Success) return m2.Groups[1].Value.Trim();
            return line.Trim();
        }

        private bool IsOptionLine(string line)
        {
            // Passing examples: "(b) Paris", "C) Rome" and "Option D: x"; the word Option is
            // case-sensitive.
            if (string.IsNullOrWhiteSpace(line)) return false;
            // The marker must be followed by whitespace. "A. text" qualifies, but "A.text" does
            // not. A bare letter needs a separator or brackets, so "A word" is not an option.
            return System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*(?:\([A-Da-d]\)|[A-Da-d]\s*[\.\)\:\-]|Option\s+[A-Da-d])\s*[\.\)\:\-]?\s+");
        }

        /// <summary>
        /// Precondition: called only for lines that passed IsOptionLine. The first pattern takes a
        /// leading letter with optional brackets and separator. "Option D: x" fails it, since O is
        /// not a to d, and is read by the second pattern.
        /// </summary>
        private (char optionChar, string optionText)? ExtractOption(string line)
        {
            var m = System.Text.RegularExpressions.Regex.Match(line, @"^\s*\(?([A-Da-d])\)?\s*[\.\)\:\-]?\s*(.+)");
            if (m.Success) return (char.ToUpper(m.Groups[1].Value[0]), m.Groups[2].Value.Trim());
            var m2 = System.Text.RegularExpressions.Regex.Match(line, @"^\s*Option\s+([A-Da-d])\s*[:\-\)]\s*(.+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (m2.Success) return (char.ToUpper(m2.Groups[1].Value[0]), m2.Groups[2].Value.Trim());
            return null;
        }

        private bool LooksLikeAnswerKeyBlock(string line)
        {
            // Detect lines that look like an "answer key" (e.g., "Answers: 1-A 2-C ..." or "ANSWERS\n1 A\n2 B").
            if (System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*(ANSWERS|ANSWER\s+KEY|KEY|ANS:)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                return true;

            // Also detect lines that hold only "number" + letter patterns.
            if (System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*(\d{1,3}\s*[\.\-:]\s*[A-Da-d]\b[\s,;]*)+$"))
                return true;

            // The second pattern must reach the end of the line, so "5. A cat sleeps" stays a
            // question, while "1.A 2.B 3.C" and "12. A" are key lines.
            return false;
        }

        /// <summary>
        /// Used only in the merge pass, to keep such lines from being joined onto the previous
        /// line.
        /// </summary>
        private bool LooksLikeStandaloneAnswerKeyLine(string line)
        {
            // Lines like "12. A" or "12 - B" or "13: D"
            return System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*\d{1,3}\s*[\.\-:]\s*[A-Da-d]\s*$");
        }

        /// <summary>
        /// Saves on close only when the bank is non-empty. Deletions and undo save as they happen,
        /// so an emptied bank is already on disk by this point.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (questions.Count > 0)
            {
                SaveQuestions();
            }
            base.OnFormClosing(e);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Replaces the message LoadQuestions left in the status bar.
            statusLabel.Text = $"✓ Loaded {questions.Count} questions | Shortcuts: Ctrl+A (Select All), Delete (Delete), Ctrl+Z (Undo), Ctrl+Y (Redo)";
        }

        /// <summary>
        /// Writes only questions.json in the data folder; the ZIP backup is made by
        /// btnExportAllData_Click.
        /// </summary>
        private void btnExportData_Click(object sender, EventArgs e)
        {
            try
            {
                SaveQuestions();
                statusLabel.Text = $"✓ All questions saved! | Total: {questions.Count} questions | Location: {Path.GetFileName(dataFilePath)}";
            }
            catch (Exception ex)
            {
                statusLabel.Text = $"❌ Error saving data: {ex.Message}";
            }
        }
    }
}
