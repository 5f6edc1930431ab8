/*
 * Holds one multiple-choice question: its Id, text, four option texts, the answer letter and a
 * category, as stored in questions.json.
 */
namespace QuestionManager
{
    public class Question
    {
        public int Id { get; set; }
        public string QuestionText { get; set; }
        public string OptionA { get; set; }
        public string OptionB { get; set; }
        public string OptionC { get; set; }
        public string OptionD { get; set; }
        public char CorrectAnswer { get; set; }
        public string Category { get; set; }
    }
}
