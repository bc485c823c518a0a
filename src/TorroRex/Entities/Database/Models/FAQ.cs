namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A question and its answer, under one FAQ tag.
    /// </summary>
    public class FAQ
    {
        public int FAQTagId { get; set; }
        public string QuestionEN { get; set; }
        public string QuestionAR { get; set; }
        public string AnswerEN { get; set; }
        public string AnswerAR { get; set; }
    }
}
