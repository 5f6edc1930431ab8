using System;
using System.Windows.Forms;

namespace QuestionManager
{
    public partial class QuestionForm : Form
    {
        /// <summary>
        /// The question being edited, or on OK the new question. Null until OK when adding.
        /// </summary>
        public Question Question { get; private set; }

        public QuestionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the values of an existing question. On OK the changes are written into that
        /// same object; Cancel leaves it as it was.
        /// </summary>
        public QuestionForm(Question question) : this()
        {
            Question = question;
            Text = "Edit Question";
            txtQuestionText.Text = question.QuestionText;
            txtOptionA.Text = question.OptionA;
            txtOptionB.Text = question.OptionB;
            txtOptionC.Text = question.OptionC;
            txtOptionD.Text = question.OptionD;
            cmbCorrectAnswer.SelectedIndex = "ABCD".IndexOf(char.ToUpper(question.CorrectAnswer));
            txtCategory.Text = question.Category;
        }

        /// <summary>
        /// The same rule as the imports: non-blank text, at least one option and an answer A to
        /// D. When it is not met, a message says what is missing and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string missing = null;
            if (string.IsNullOrWhiteSpace(txtQuestionText.Text))
                missing = "Please enter the question text.";
            else if (string.IsNullOrWhiteSpace(txtOptionA.Text) && string.IsNullOrWhiteSpace(txtOptionB.Text) &&
                     string.IsNullOrWhiteSpace(txtOptionC.Text) && string.IsNullOrWhiteSpace(txtOptionD.Text))
                missing = "Please enter at least one option.";
            else if (cmbCorrectAnswer.SelectedIndex < 0)
                missing = "Please choose the correct answer (A to D).";

            if (missing != null)
            {
                MessageBox.Show(missing, "Incomplete Question", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (Question == null)
            {
                Question = new Question();
            }

            Question.QuestionText = txtQuestionText.Text.Trim();
            Question.OptionA = txtOptionA.Text.Trim();
            Question.OptionB = txtOptionB.Text.Trim();
            Question.OptionC = txtOptionC.Text.Trim();
            Question.OptionD = txtOptionD.Text.Trim();
            Question.CorrectAnswer = cmbCorrectAnswer.SelectedItem.ToString()[0];
            Question.Category = txtCategory.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
