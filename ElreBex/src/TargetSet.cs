/*
 * Mutable record for one set: a number, a name, a description and two flags, held in backing
 * fields without validation.
 */
namespace ElreBex
{
    public class TargetSet
    {
        private int _세트번호;
        /// <summary>
        /// Both string fields stay null until assigned.
        /// </summary>
        private string _세트명;
        private string _세트설명;
        private bool _자동실행;
        private bool _검증모드;

        public int 세트번호 { get { return this._세트번호; } set { this._세트번호 = value; } }
        public string 세트명 { get { return this._세트명; } set { this._세트명 = value; } }
        public string 세트설명 { get { return this._세트설명; } set { this._세트설명 = value; } }
        public bool 자동실행 { get => this._자동실행; set => this._자동실행 = value; }
        public bool 검증모드 { get => this._검증모드; set => this._검증모드 = value; }
    }
}
