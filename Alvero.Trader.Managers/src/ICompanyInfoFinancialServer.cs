/*
 * Database contract for company information: open a default or named store and close it, add one
 * or a list, update or remove one, defragment, and load all, a single record by symbol, or records
 * by update date.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface ICompanyInfoFinancialServer
    {
        void Open();
        void Open(string database);
        void Close();
        void AddCompanyInfo(CompanyInfo companyInfo);
        void AddCompanyInfoList(List<CompanyInfo> companyInfo);
        void UpdateCompanyInfo(CompanyInfo companyInfo);
        void RemoveCompanyInfo(CompanyInfo companyInfo);
        void Defragment();
        List<CompanyInfo> LoadCompanyInfo();
        CompanyInfo LoadCompanyInfo(string symbol);
        List<CompanyInfo> LoadCompanyInfoUpdate(DateTime updatedDate);
    }
}
