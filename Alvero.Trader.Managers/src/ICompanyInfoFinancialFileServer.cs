/*
 * File-based company information store: write a batch of records, read back one symbol's records
 * as a list, or delete that symbol's file.
 */
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface ICompanyInfoFinancialFileServer
    {
        void AddCompanyInfoFiles(List<CompanyInfo> companyInfo);
        List<CompanyInfo> LoadCompanyInfoFile(string symbol);
        void DeleteCompanyInfoFile(string symbol);
    }
}
