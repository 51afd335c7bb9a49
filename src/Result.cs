using Obsalin.SportovnivozyCz.Model;
using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>
    /// The leads of a run
    /// 结果
    /// </summary>
    public class Result
    {
        public List<Lead> Datas { get; set; } = new List<Lead>();

        public void AddData(Lead lead)
        {
            Datas.Add(lead);
        }
    }
}
