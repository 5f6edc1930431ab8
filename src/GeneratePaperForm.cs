/*
 * Builds a multiple-choice paper from a question list handed in by its caller. The constructor
 * fills the category list, and each category choice sets the highest allowed question count.
 * Generate shuffles the list, takes the requested number from the chosen category and shows them
 * numbered, followed by an answer key. It then adds a record of the set to question_sets.json. The
 * paper text is kept in paperText, which Save Paper needs and writes to a text file the user
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuestionManager
{
    public partial class GeneratePaperForm : Form
    {
        /// <summary>
        /// Shown as the first category entry; QuestionsInCategory treats it as matching every
        /// question.
        /// </summary>
        private const string AllCategories = "All categories";

        // The form's own copy of the bank; Generate shuffles it in place.
        private readonly List<Question> questions;
        private readonly Random random = new Random();
        /// <summary>
        /// Null until the first Generate; btnSavePaper_Click uses that to refuse saving.
        /// </summary>
        private string paperText;

        public GeneratePaperForm(List<Question> questions)
        {
            InitializeComponent();
            this.questions = questions;

            cmbCategory.Items.Add(AllCategories);
            // Blank categories are left out of the list, but such questions still match All
            // categories. The names are distinct and sorted.
            cmbCategory.Items.AddRange(questions.Select(q => q.Category)
                .Where(c => !string.IsNullOrWhiteSpace(c))
                .Distinct()
                .OrderBy(c => c)
                .ToArray());
            // InitializeComponent has already wired SelectedIndexChanged, so this selection runs
            // the handler and sets the count maximum to the size of the whole list.
            cmbCategory.SelectedIndex = 0;
        }

        private List<Question> QuestionsInCategory()
        {
            string category = cmbCategory.SelectedItem.ToString();
            // The comparison is exact, so "Math" and "math" are separate categories.
            return questions.Where(q => category == AllCategories || q.Category == category).ToList();
        }

        /// <summary>
        /// The number of questions runs from 1 up to how many the chosen category holds.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With 3 Science questions the box allows 1 to 3.
            numQuestionCount.Maximum = QuestionsInCategory().Count;
        }

        /// <summary>
        /// Shuffles the list, takes the first questions of the chosen category, shows the paper
        /// with its answer key and records the set in question_sets.json.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Fisher–Yates shuffle: each position i, from the last down to 1, swaps with a random
            // j in 0..i; with 4 questions, i = 3 picks j from 0..3. The whole list is reordered,
            // not only the chosen category.
            for (int i = questions.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                Question swap = questions[i];
                questions[i] = questions[j];
                questions[j] = swap;
            }

            // Filtering keeps the shuffled order, so the first N form a random set with no
            // question twice; Take returns fewer if the category holds fewer.
            var picked = QuestionsInCategory().Take((int)numQuestionCount.Value).ToList();

            StringBuilder text = new StringBuilder();
            text.AppendLine(txtTitle.Text);
            text.AppendLine();
            for (int i = 0; i < picked.Count; i++)
            {
                Question q = picked[i];
                text.AppendLine($"{i + 1}. {q.QuestionText}");
                // Blank options are skipped, but each keeps its own letter: with C blank the lines
                // read A, B, D.
                string[] options = { q.OptionA, q.OptionB, q.OptionC, q.OptionD };
                for (int o = 0; o < options.Length; o++)
                {
                    if (!string.IsNullOrWhiteSpace(options[o]))
                        text.AppendLine($"   {"ABCD"[o]}. {options[o]}");
                }
                text.AppendLine();
            }

            // The key uses the same order as picked, so key entry 2 answers question 2.
            text.AppendLine("Answer Key");
            for (int i = 0; i < picked.Count; i++)
            {
                text.AppendLine($"{i + 1}. {picked[i].CorrectAnswer}");
            }

            paperText = text.ToString();
            txtPaper.Text = paperText;
            // Runs after the paper is shown, so a failed save only adds a message.
            SaveQuestionSet(picked);
        }

        /// <summary>
        /// Appends one set (title, date and time, category, question Ids in paper order) to
        /// question_sets.json in the data folder.
        /// </summary>
        private void SaveQuestionSet(List<Question> picked)
        {
            try
            {
                string path = Path.Combine(Program.ApplicationDataPath, "question_sets.json");
                // A file that is not a JSON array makes Parse throw. The catch then shows the
                // error and the file is left unchanged.
                JArray sets = File.Exists(path) ? JArray.Parse(File.ReadAllText(path)) : new JArray();
                sets.Add(JObject.FromObject(new
                {
                    Title = txtTitle.Text,
                    Created = DateTime.Now,
                    Category = cmbCategory.SelectedItem.ToString(),
                    QuestionIds = picked.Select(q => q.Id).ToList()
                }));
                // The whole array is rewritten each time, with the new set at its end.
                File.WriteAllText(path, sets.ToString(Formatting.Indented));
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving question set: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSavePaper_Click(object sender, EventArgs e)
        {
            if (paperText == null)
            {
                MessageBox.Show("Please generate a paper first.", "No Paper",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Text files (*.txt)|*.txt";
                saveFileDialog.Title = "Save Question Paper";
                // The title becomes the suggested file name, for example "Question Paper.txt".
                saveFileDialog.FileName = txtTitle.Text + ".txt";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Writes the text kept from the last Generate.
                    File.WriteAllText(saveFileDialog.FileName, paperText);
                }
            }
        }
    }
}
