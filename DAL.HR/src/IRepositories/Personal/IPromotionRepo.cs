/*
 * Declares the data-access contract for promotion records of a caller-chosen class type, adding a
 * serial lookup, queryable reads, a model-based search, old salary details by promotion code and
 * closing of a previous open record to the domain repository base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using DAL.HR.Entities;
using DAL.HR.Model;

using DALTATO.ArchitectureBase.IRepositories;

namespace DAL.HR.IRepositories.Personal
{
	public interface IPromotionRepo<TPromotion> : IDisposable, IDomainRepository<TPromotion> where TPromotion : class
	{
		#region Properties

		double GetPromotionSerial();

		#endregion

		#region Methods

		IQueryable<TPromotion> GetAsQueryable();

		IQueryable<TPromotion> SearchPromotions(SearchPromotionModel search);

		TPromotion GetById(int id);

		/// <summary>
		/// Returns IQueryable so callers can add filters, ordering or paging before the query is
		/// executed.
		/// </summary>
		IQueryable<TPromotion> FindBy(Expression<Func<TPromotion, bool>> predicate);

		List<Promotion> GetAll();

		IQueryable<SalaryDetailOld> GetSalaryDetailOlds(int promotionCode);

		void ClosePreviousOpen(int? systemType, int employeeCode, int promotionCode, int actionBy, DateTime actionDate);

		#endregion
	}
}
