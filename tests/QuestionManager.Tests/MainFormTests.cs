/*
 * NUnit tests that drive MainForm and its dialogs through reflection, with one empty temporary
 * data folder per test. Start may write a questions.json first and then shows the form. Private
 * handlers, fields and ProcessCmdKey are reached by name. Modal dialogs are answered from timers
 * that WhenShown sets up before the call that opens them. Each check looks at the in-memory
 * BindingList, the grid or the JSON files written to the data folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Newtonsoft.Json;
using NUnit.Framework;
using UglyToad.PdfPig.Writer;

[assembly: Apartment(ApartmentState.STA)]

namespace QuestionManager.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Takes in private members as well, so handlers such as btnAddQuestion_Click and fields
        /// such as questions can be reached.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Two questions in the numbered-line layout, each followed by its answer line. The second
        /// has only options A to C. MakeFile writes these same lines in every format, so each
        /// import case expects the same result.
        /// </summary>
        private static readonly string[] QuizLines =
        {
            "1. Which gas do green plants absorb?",
            "A. Oxygen from the surrounding air",
            "B. Carbon dioxide from the air",
            "C. Nitrogen from the surrounding air",
            "D. Helium from the upper atmosphere",
            "The correct answer is option B",
            "2. Which organ pumps blood in the body?",
            "A. The lungs of the human body",
            "B. The liver of the human body",
            "C. The heart of the human body",
            "The correct answer is option C",
        };

        private string dataDir;
        private MainForm form;

        [SetUp]
        public void SetUp()
        {
            // A fresh folder per test, set as the data path before Start builds MainForm, so no
            // test sees files left by another.
            dataDir = Path.Combine(Path.GetTempPath(), "qm-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDir);
            Program.ApplicationDataPath = dataDir;
        }

        [TearDown]
        public void TearDown()
        {
            // The form is disposed before its data folder is deleted with everything in it.
            form?.Dispose();
            form = null;
            Directory.Delete(dataDir, true);
        }

        /// <summary>
        /// Looks the method up by name alone and returns what Invoke returns, which for the imports
        /// is the boxed count of questions added.
        /// </summary>
        private static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, Members).Invoke(target, args);

        /// <summary>
        /// Reads a field by name; a misspelt name makes GetField give null, and the call then
        /// throws.
        /// </summary>
        private static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, Members).GetValue(target);

        /// <summary>
        /// PerformClick raises Click as a user click would, so a button's DialogResult, as on
        /// btnClose and btnCancel, also closes its dialog.
        /// </summary>
        private static void Click(Form dialog, string button) => Field<Button>(dialog, button).PerformClick();

        /// <summary>
        /// Options C and D stay null, so a paper shows only A and B for these questions.
        /// </summary>
        private static Question Q(int id, string text, string category = "Science", char answer = 'A') =>
            new Question { Id = id, QuestionText = text, OptionA = "yes", OptionB = "no", CorrectAnswer = answer, Category = category };

        private MainForm Start(params Question[] bank)
        {
            // With an empty bank no file is written, so MainForm starts with no questions.json at
            // all.
            if (bank.Length > 0)
                File.WriteAllText(DataFile("questions.json"), JsonConvert.SerializeObject(bank));
            form = new MainForm();
            // Show raises Load and DoEvents runs the pending messages, so the grid is filled
            // before any assertion.
            form.Show();
            Application.DoEvents();
            return form;
        }

        private string DataFile(string name) => Path.Combine(dataDir, name);
        private BindingList<Question> Bank => Field<BindingList<Question>>(form, "questions");
        private DataGridView Grid => Field<DataGridView>(form, "dataGridViewQuestions");
        /// <summary>
        /// Read from disk on each use, so it shows what was last saved rather than what is in
        /// memory.
        /// </summary>
        private List<Question> Saved => JsonConvert.DeserializeObject<List<Question>>(File.ReadAllText(DataFile("questions.json")));

        /// <summary>
        /// Calls ProcessCmdKey directly with an empty Message, so shortcuts work without the grid
        /// having focus.
        /// </summary>
        private void Key(Keys keys) => Call(form, "ProcessCmdKey", new Message(), keys);

        private void SelectRows(params int[] rows)
        {
            // Setting CurrentCell can select its row by itself, so the selection is cleared after
            // it and only the listed rows are marked.
            Grid.CurrentCell = Grid.Rows[rows[0]].Cells[0];
            Grid.ClearSelection();
            foreach (int row in rows) Grid.Rows[row].Selected = true;
        }

        /// <summary>
        /// Runs each step, in order, on the next shown form of that type name. Each step has its
        /// own timer, since Mono does not tick a timer again while its Tick handler runs; so a
        /// step may open the modal dialog that the next step answers.
        /// </summary>
        private static void WhenShown(params (string type, Action<Form> act)[] steps)
        {
            // Shared by every timer: step k acts only when next equals k, so the steps run
            // strictly in the given order.
            int next = 0;
            for (int i = 0; i < steps.Length; i++)
            {
                // A for loop shares one variable across its passes, so each lambda needs its own
                // copy of the index.
                int index = i;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // The last visible form of that type is the most recently opened, such as a
                    // message box over its dialog.
                    var shown = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == steps[index].type);
                    if (next != index || shown == null) return;
                    // The timer is stopped and next is advanced before act runs. This is because
                    // act may open a modal window and block; the next step's timer still ticks
                    // inside that window's loop and can answer it.
                    timer.Stop();
                    next++;
                    steps[index].act(shown);
                };
                timer.Start();
            }
        }

        /// <summary>
        /// answer is the combo index, so 0 gives 'A' and 1 gives 'B'.
        /// </summary>
        private static void FillQuestion(Form dialog, string text, string optionA, int answer)
        {
            Field<TextBox>(dialog, "txtQuestionText").Text = text;
            Field<TextBox>(dialog, "txtOptionA").Text = optionA;
            Field<ComboBox>(dialog, "cmbCorrectAnswer").SelectedIndex = answer;
        }

        /// <summary>
        /// Writes QuizLines in the format named by the extension; any other extension writes
        /// nothing.
        /// </summary>
        private void MakeFile(string path)
        {
            switch (Path.GetExtension(path))
            {
                case ".txt":
                    File.WriteAllLines(path, QuizLines);
                    break;
                case ".doc":
                    // Word keeps plain text as 8-bit characters, paragraphs ended by \r, amid binary data.
                    var bytes = new List<byte> { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
                    // The 8 leading bytes plus 504 zeros make a 512-byte block before the text,
                    // and 512 zero bytes follow it.
                    bytes.AddRange(new byte[504]);
                    bytes.AddRange(Encoding.ASCII.GetBytes(string.Join("\r", QuizLines) + "\r"));
                    bytes.AddRange(new byte[512]);
                    File.WriteAllBytes(path, bytes.ToArray());
                    break;
                case ".docx":
                    using (var doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                    {
                        // One Word paragraph per quiz line.
                        doc.AddMainDocumentPart().Document = new Document(new Body(QuizLines.Select(l => new Paragraph(new Run(new Text(l))))));
                    }
                    break;
                case ".odt":
                    // The archive holds only content.xml. Lines go into it unescaped, which works
                    // because no quiz line holds &, < or >.
                    using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
                    using (var writer = new StreamWriter(zip.CreateEntry("content.xml").Open()))
                    {
                        writer.Write("<office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " +
                            "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"><office:body><office:text>" +
                            string.Concat(QuizLines.Select(l => $"<text:p>{l}</text:p>")) + "</office:text></office:body></office:document-content>");
                    }
                    break;
                case ".pdf":
                    var builder = new PdfDocumentBuilder();
                    var page = builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4);
                    var font = builder.AddStandard14Font(UglyToad.PdfPig.Fonts.Standard14Fonts.Standard14Font.Helvetica);
                    for (int i = 0; i < QuizLines.Length; i++)
                        page.AddText(QuizLines[i], 12, new UglyToad.PdfPig.Core.PdfPoint(40, 780 - 20 * i), font);
                    File.WriteAllBytes(path, builder.Build());
                    break;
            }
        }

        [Test]
        public void StartListsTheSavedQuestions()
        {
            Start(Q(1, "First?"), Q(2, "Second?"));

            Assert.That(Grid.RowCount, Is.EqualTo(2));
            // Column 1 is expected to show the question text.
            Assert.That(Grid.Rows[1].Cells[1].Value, Is.EqualTo("Second?"));
        }

        [TestCase(".txt", "ImportFromText")]
        [TestCase(".pdf", "ImportFromPdf")]
        [TestCase(".docx", "ImportFromWord")]
        [TestCase(".doc", "ImportFromWord")]
        [TestCase(".odt", "ImportFromOdt")]
        public void ImportReadsQuestionsOptionsAnswersAndTheChosenCategory(string extension, string import)
        {
            Start();
            string path = DataFile("quiz" + extension);
            MakeFile(path);

            // Each import receives the file path and the chosen category, and returns how many
            // questions it added. Ids start at 1 on an empty bank.
            Assert.That(Call(form, import, path, "Biology"), Is.EqualTo(2));
            Assert.That(Bank.Select(q => q.Id), Is.EqualTo(new[] { 1, 2 }));
            Assert.That(Bank[0].QuestionText, Is.EqualTo("Which gas do green plants absorb?"));
            Assert.That(Bank[0].OptionB, Is.EqualTo("Carbon dioxide from the air"));
            Assert.That(Bank[0].OptionD, Is.EqualTo("Helium from the upper atmosphere"));
            Assert.That(Bank.Select(q => q.CorrectAnswer), Is.EqualTo(new[] { 'B', 'C' }));
            Assert.That(Bank[1].OptionC, Is.EqualTo("The heart of the human body"));
            Assert.That(Bank.Select(q => q.Category), Is.All.EqualTo("Biology"));
        }

        [Test]
        public void TextThatLooksLikeAKeyAHeaderAnAnswerOrAnOptionStaysInItsQuestion()
        {
            Start();
            string path = DataFile("quiz.txt");
            // Questions 3 and 4 run over two lines; question 4's second line begins with "a ".
            // Question 2 mentions "index" and "key", and each answer sits on an "Answer:" line.
            File.WriteAllLines(path, new[]
            {
                "1. A triangle has how many sides?", "A. Three", "B. Four", "Answer: A",
                "2. Which page of a book holds the key words?", "A. The index at the back", "B. The cover", "Answer: A",
                "3. Which of these words is spelled", "correctly in English?", "A. Recieve", "B. Receive", "Answer: B",
                "4. Which word names", "a colour of the rainbow?", "A. Stone", "B. Red", "Answer: B",
            });

            Assert.That(Call(form, "ImportFromText", path, "English"), Is.EqualTo(4));
            // Wrapped lines must be joined with a single space.
            Assert.That(Bank.Select(q => q.QuestionText), Is.EqualTo(new[]
            {
                "A triangle has how many sides?", "Which page of a book holds the key words?",
                "Which of these words is spelled correctly in English?", "Which word names a colour of the rainbow?",
            }));
            Assert.That(Bank.Select(q => q.OptionA), Is.EqualTo(new[] { "Three", "The index at the back", "Recieve", "Stone" }));
            Assert.That(Bank.Select(q => q.CorrectAnswer), Is.EqualTo(new[] { 'A', 'A', 'B', 'B' }));
        }

        [Test]
        public void AnswerKeyAnswersTheImportedQuestionsByTheirPrintedNumberOnly()
        {
            Start(Q(1, "Old one?", answer: 'A'), Q(2, "Old two?", answer: 'A'));
            string path = DataFile("quiz.txt");
            // The key gives answers only by printed number. Here 1 and 2 mean the newly imported
            // questions, not the saved ones with Ids 1 and 2.
            File.WriteAllLines(path, new[]
            {
                "1. Which planet is nearest the Sun?", "A. Mercury", "B. Venus",
                "2. How many legs has a spider?", "A. Six", "B. Eight",
                "Answers: 1-A 2-B",
            });

            Assert.That(Call(form, "ImportFromText", path, "Science"), Is.EqualTo(2));
            Assert.That(Bank.Select(q => q.Id), Is.EqualTo(new[] { 1, 2, 3, 4 }));
            // The new questions take Ids 3 and 4 and get answers A and B, while the two old ones
            // keep their 'A'.
            Assert.That(Bank.Select(q => q.CorrectAnswer), Is.EqualTo(new[] { 'A', 'A', 'A', 'B' }));
        }

        [Test]
        public void ExcelImportSkipsRowsWithoutAnAnswerAndKeepsARowsOwnCategory()
        {
            Start();
            string path = DataFile("quiz.xlsx");
            // The first row is a header. "b)" must be read as B, the "none" row is skipped, and a
            // blank category takes the chosen one.
            string[][] rows =
            {
                new[] { "Question", "A", "B", "C", "D", "Answer", "Category" },
                new[] { "What is 3 x 3?", "6", "9", "12", "15", "b)", "" },
                new[] { "What is 10 / 2?", "2", "4", "5", "8", "none", "" },
                new[] { "What is 7 - 2?", "3", "4", "5", "6", "C", "Arithmetic" },
            };
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("Quiz");
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        sheet.Cells[r + 1, c + 1].Value = rows[r][c];
                package.Save();
            }

            // Three data rows minus the skipped one give 2.
            Assert.That(Call(form, "ImportFromExcel", path, "Math"), Is.EqualTo(2));
            Assert.That(Bank.Select(q => q.QuestionText), Is.EqualTo(new[] { "What is 3 x 3?", "What is 7 - 2?" }));
            Assert.That(Bank.Select(q => q.CorrectAnswer), Is.EqualTo(new[] { 'B', 'C' }));
            Assert.That(Bank.Select(q => q.Category), Is.EqualTo(new[] { "Math", "Arithmetic" }));
            Assert.That(Bank[0].OptionD, Is.EqualTo("15"));
        }

        [Test]
        public void AnUnreadableBankIsKeptBeforeASaveRewritesIt()
        {
            // Cut-off JSON that cannot be parsed.
            File.WriteAllText(DataFile("questions.json"), "[{\"Id\":1,\"QuestionText\":");
            bool told = false;
            // Set up before Start, because the message appears while MainForm loads the bank.
            WhenShown(("MessageBoxForm", message =>
            {
                told = true;
                message.Close();
            }));
            Start();

            Call(form, "btnExportData_Click", null, EventArgs.Empty);

            Assert.That(told, Is.True);
            // The backup must hold the unreadable text byte for byte, taken before the save writes
            // the bank over it.
            Assert.That(File.ReadAllText(DataFile("questions.json.bak")), Is.EqualTo("[{\"Id\":1,\"QuestionText\":"));
        }

        [Test]
        public void DeleteRemovesTheSelectedQuestionsAndSaves()
        {
            Start(Q(1, "One?"), Q(2, "Two?"), Q(3, "Three?"));
            // Selects Ids 1 and 3, so only Id 2 should remain.
            SelectRows(0, 2);

            Call(form, "btnDeleteQuestion_Click", null, EventArgs.Empty);

            Assert.That(Saved.Select(q => q.Id), Is.EqualTo(new[] { 2 }));
            Assert.That(Grid.RowCount, Is.EqualTo(1));
        }

        [Test]
        public void CtrlASelectsEveryQuestion()
        {
            Start(Q(1, "One?"), Q(2, "Two?"), Q(3, "Three?"));

            Key(Keys.Control | Keys.A);

            Assert.That(Grid.SelectedRows.Count, Is.EqualTo(3));
        }

        [Test]
        public void SaveAllDataWritesTheBank()
        {
            Start(Q(1, "One?"));
            // Changes only the in-memory list, so the file shows the question only after the save
            // handler runs.
            Bank.Add(Q(2, "Two?"));

            Call(form, "btnExportData_Click", null, EventArgs.Empty);

            Assert.That(Saved.Select(q => q.QuestionText), Is.EqualTo(new[] { "One?", "Two?" }));
        }

        [Test]
        public void ExportAllDataWritesAZipWithTheQuestionsAndAReadme()
        {
            Start(Q(1, "One?"));
            // Made outside the data folder, so TearDown does not remove it; the finally block
            // does.
            string zipPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            try
            {
                Call(form, "ExportAllProgramData", zipPath);

                using (var zip = ZipFile.OpenRead(zipPath))
                {
                    // SupersetOf lets the zip hold other files as well.
                    Assert.That(zip.Entries.Select(e => e.FullName), Is.SupersetOf(new[] { "questions.json", "README.txt" }));
                    using (var reader = new StreamReader(zip.GetEntry("questions.json").Open()))
                        Assert.That(reader.ReadToEnd(), Does.Contain("One?"));
                }
            }
            finally
            {
                File.Delete(zipPath);
            }
        }

        [Test]
        public void AddQuestionAddsAndSaves()
        {
            Start();
            WhenShown(("QuestionForm", dialog =>
            {
                FillQuestion(dialog, "New question?", "Yes", 1);
                Click(dialog, "btnOK");
            }));

            Call(form, "btnAddQuestion_Click", null, EventArgs.Empty);

            var saved = Saved.Single();
            Assert.That(saved.Id, Is.EqualTo(1));
            Assert.That(saved.QuestionText, Is.EqualTo("New question?"));
            // Combo index 1 is stored as 'B'.
            Assert.That(saved.CorrectAnswer, Is.EqualTo('B'));
            Assert.That(Grid.RowCount, Is.EqualTo(1));
        }

        [Test]
        public void EditChangesTheSelectedQuestionAndSaves()
        {
            Start(Q(1, "One?"), Q(2, "Two?"));
            SelectRows(1);
            WhenShown(("QuestionForm", dialog =>
            {
                Field<TextBox>(dialog, "txtQuestionText").Text = "Changed?";
                Click(dialog, "btnOK");
            }));

            Call(form, "btnEditQuestion_Click", null, EventArgs.Empty);

            Assert.That(Saved.Select(q => q.QuestionText), Is.EqualTo(new[] { "One?", "Changed?" }));
            // The dialog edits the bank's own object, so the change shows in memory as well as on
            // disk.
            Assert.That(Bank[1].QuestionText, Is.EqualTo("Changed?"));
        }

        [Test]
        public void BlankQuestionTextIsRefusedAndTheDialogStaysOpen()
        {
            Start();
            bool warned = false, stayedOpen = false;
            WhenShown(("QuestionForm", dialog =>
            {
                // A single space counts as blank text.
                FillQuestion(dialog, " ", "Yes", 0);
                // The warning opens modally inside this click; the second step closes it, and the
                // click then returns to the checks below.
                Click(dialog, "btnOK");
                // DialogResult still None and the dialog still visible show that OK did not close
                // it.
                stayedOpen = dialog.Visible && dialog.DialogResult == DialogResult.None;
                Click(dialog, "btnCancel");
            }), ("MessageBoxForm", message =>
            {
                warned = true;
                message.Close();
            }));

            Call(form, "btnAddQuestion_Click", null, EventArgs.Empty);

            Assert.That(warned, Is.True);
            Assert.That(stayedOpen, Is.True);
            Assert.That(Bank, Is.Empty);
        }

        [Test]
        public void NewIdFollowsTheHighestIdAfterADelete()
        {
            Start(Q(1, "One?"), Q(2, "Two?"));
            SelectRows(0);
            Key(Keys.Delete);
            WhenShown(("QuestionForm", dialog =>
            {
                FillQuestion(dialog, "Three?", "Yes", 0);
                Click(dialog, "btnOK");
            }));

            // The highest Id left is 2, so the new question gets 3. Counting the questions (1)
            // plus 1 would give 2, an Id already in use.
            Call(form, "btnAddQuestion_Click", null, EventArgs.Empty);

            Assert.That(Saved.Select(q => q.Id), Is.EqualTo(new[] { 2, 3 }));
        }

        [Test]
        public void CtrlZBringsBackADeleteAndCtrlYRemovesItAgain()
        {
            Start(Q(1, "One?"), Q(2, "Two?"));
            SelectRows(0);
            Key(Keys.Delete);

            Key(Keys.Control | Keys.Z);
            // Undo restores the question both on screen and in the saved file.
            Assert.That(Saved.Select(q => q.Id), Is.EqualTo(new[] { 1, 2 }));
            Assert.That(Grid.RowCount, Is.EqualTo(2));

            // Redo removes the same question again and saves.
            Key(Keys.Control | Keys.Y);
            Assert.That(Saved.Select(q => q.Id), Is.EqualTo(new[] { 2 }));
            Assert.That(Grid.RowCount, Is.EqualTo(1));
        }

        [Test]
        public void CtrlZBringsBackTheTextBeforeAnEdit()
        {
            Start(Q(1, "One?"));
            SelectRows(0);
            WhenShown(("QuestionForm", dialog =>
            {
                Field<TextBox>(dialog, "txtQuestionText").Text = "Changed?";
                Click(dialog, "btnOK");
            }));
            Call(form, "btnEditQuestion_Click", null, EventArgs.Empty);

            Key(Keys.Control | Keys.Z);

            Assert.That(Bank.Single().QuestionText, Is.EqualTo("One?"));
            // The earlier text must come back both in memory and on disk.
            Assert.That(Saved.Single().QuestionText, Is.EqualTo("One?"));
        }

        [Test]
        public void CtrlZWithNothingToUndoChangesNothing()
        {
            Start(Q(1, "One?"));
            string before = File.ReadAllText(DataFile("questions.json"));

            Key(Keys.Control | Keys.Z);

            Assert.That(Bank.Single().QuestionText, Is.EqualTo("One?"));
            // Compares the whole file text to show that nothing was written.
            Assert.That(File.ReadAllText(DataFile("questions.json")), Is.EqualTo(before));
        }

        [Test]
        public void ResetColumnWidthsSavesTheDefaults()
        {
            Start(Q(1, "One?"));
            // Changes one width so a reset has something to undo.
            Grid.Columns[1].Width = 300;

            Field<ToolStripMenuItem>(form, "resetColumnsMenuItem").PerformClick();

            var widths = JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(DataFile("column_settings.json")));
            // Keys are the Question property names of the columns.
            Assert.That(widths, Is.EquivalentTo(new Dictionary<string, int>
            {
                { "Id", 50 }, { "QuestionText", 618 }, { "Category", 160 }, { "CorrectAnswer", 60 }
            }));
        }

        [Test]
        public void GeneratedPaperHoldsDistinctQuestionsOfTheCategoryWithTheirKeyAndIsRecorded()
        {
            // Only Ids 1, 3 and 4 are Science, so two of them must be picked.
            Start(Q(1, "Atoms?", "Science", 'A'), Q(2, "Sums?", "Math", 'B'), Q(3, "Cells?", "Science", 'C'), Q(4, "Stars?", "Science", 'D'));
            string paper = null;
            WhenShown(("GeneratePaperForm", dialog =>
            {
                // Choosing the category sets the count maximum to 3 before the value 2 is set.
                Field<ComboBox>(dialog, "cmbCategory").SelectedItem = "Science";
                Field<NumericUpDown>(dialog, "numQuestionCount").Value = 2;
                Click(dialog, "btnGenerate");
                paper = Field<TextBox>(dialog, "txtPaper").Text;
                Click(dialog, "btnClose");
            }));

            Call(form, "btnGeneratePaper_Click", null, EventArgs.Empty);

            var set = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(DataFile("question_sets.json"))).Single();
            var ids = set["QuestionIds"].Select(id => (int)id).ToList();
            Assert.That(set["Category"].ToString(), Is.EqualTo("Science"));
            // Unique and drawn from 1, 3 and 4: no Math question and no question twice.
            Assert.That(ids, Is.Unique.And.Count.EqualTo(2).And.SubsetOf(new[] { 1, 3, 4 }));
            var picked = ids.Select(id => Bank.Single(q => q.Id == id)).ToList();
            // Removing empty entries drops the blank lines, so the key lines follow "Answer Key"
            // directly.
            var lines = paper.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.That(lines, Does.Contain("1. " + picked[0].QuestionText).And.Contain("2. " + picked[1].QuestionText));
            var key = lines.SkipWhile(l => l != "Answer Key").Skip(1);
            // The key must follow the order in which the Ids were recorded.
            Assert.That(key, Is.EqualTo(new[] { "1. " + picked[0].CorrectAnswer, "2. " + picked[1].CorrectAnswer }));
            // Generating must leave MainForm's own bank in its original order.
            Assert.That(Bank.Select(q => q.Id), Is.EqualTo(new[] { 1, 2, 3, 4 }));
        }

        [Test]
        public void SavePaperBeforeGenerateWritesNothing()
        {
            Start(Q(1, "One?"));
            bool told = false;
            WhenShown(("GeneratePaperForm", dialog =>
            {
                // Saving with no paper opens a message modally inside this click; the second step
                // closes it.
                Click(dialog, "btnSavePaper");
                Click(dialog, "btnClose");
            }), ("MessageBoxForm", message =>
            {
                told = true;
                message.Close();
            }));

            Call(form, "btnGeneratePaper_Click", null, EventArgs.Empty);

            Assert.That(told, Is.True);
            // Without Generate no set is recorded, so the file is never created.
            Assert.That(File.Exists(DataFile("question_sets.json")), Is.False);
        }
    }
}
