/*
 * Declares a store for Portfolio records and their PortfolioTransaction and PortfolioPosition
 * entries, opened with an optional database name and flush flag and closed afterwards. Portfolios
 * load in full, by id or by name, while transactions and positions load in full, per portfolio, or
 * per portfolio and symbol, with some overloads also taking a DateTime. Changes to a portfolio go
 * through EditPortfolio, and ChangeInstrument takes an old symbol, a new symbol and a new name.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Portfolios;

namespace Alvero.Trader.Managers
{
    public interface IPortfolioServer
    {
        void Open();

        void Open(string database);

        void Open(string database, bool flush);

        void Close();

        void AddPortfolio(Portfolio portfolio);

        void EditPortfolio(Portfolio portfolio);

        void AddPortfolio(List<Portfolio> portfolios);

        void AddPortfolioTransaction(PortfolioTransaction transaction);

        void AddPortfolioTransactions(List<PortfolioTransaction> transactions);

        void AddPortfolioPosition(PortfolioPosition portfolioPosition);

        void AddPortfolioPositions(List<PortfolioPosition> portfolioPositions);

        void RemovePortfolio(Portfolio portfolio);

        void RemovePortfolioPosition(PortfolioPosition portfolioPosition);

        void RemovePortfolioPositions(List<PortfolioPosition> portfolioPositions);

        void RemovePortfolioTransaction(PortfolioTransaction transaction);

        void ChangeInstrument(string oldSymbol, string newSymbol, string newName);

        void Defragment();

        List<Portfolio> LoadPortfolios();

        /// <summary>
        /// Returns one Portfolio rather than a list, so an id, and below a name, is expected to
        /// pick out at most a single portfolio.
        /// </summary>
        Portfolio LoadPortfolioByID(string portfolioId);

        Portfolio LoadPortfolioByName(string portfolioName);

        /// <summary>
        /// This method and the parameterless LoadPortfolioTransactions both take no arguments and
        /// return the same type, so the signatures alone do not tell them apart.
        /// </summary>
        List<PortfolioTransaction> LoadTransactions();

        List<PortfolioTransaction> LoadPortfolioTransactions();

        List<PortfolioTransaction> LoadPortfolioTransactions(string portfolioId);

        PortfolioTransaction LoadPortfolioTransaction(string transactionID);

        List<PortfolioTransaction> LoadPortfolioPositionTransactions(string portfolioID, string symbol);

        List<PortfolioTransaction> LoadPortfolioPositionTransactions(string portfolioID, string symbol, DateTime date);

        List<PortfolioTransaction> LoadPortfolioPositionNextTransactions(string portfolioID, string symbol, DateTime date);

        /// <summary>
        /// Returns a single PortfolioPosition, so one position is expected per portfolio id and
        /// symbol, and per date in the overload below.
        /// </summary>
        PortfolioPosition LoadPortfolioPosition(string portfolioId, string symbol);

        PortfolioPosition LoadPortfolioPosition(string portfolioId, string symbol, DateTime date);

        List<PortfolioPosition> LoadPortfolioPositions();

        List<PortfolioPosition> LoadPortfolioPositions(DateTime date);

        List<PortfolioPosition> LoadPortfolioPositions(string portfolioId);

        /// <summary>
        /// Unlike LoadPortfolioPosition with the same three arguments, this returns a list of
        /// positions rather than one.
        /// </summary>
        List<PortfolioPosition> LoadPrevPortfolioPositions(string portfolioId, string symbol, DateTime date);
    }
}
