using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// A base implementation of recruiting field configuration.
	/// </summary>
	public class RecruitingFieldConfigurationBase : IRecruitingFieldConfigurationBase
	{
		private readonly ClientConfig config;

		/// <summary>
		/// Creates an instance of RecruitingFieldConfigurationBase.
		/// </summary>
		/// <param name="config">The client configuration.</param>
		public RecruitingFieldConfigurationBase(ClientConfig config)
		{
			// No null check here, unlike the other configuration classes; a null config fails on
			// first access.
			this.config = config;
		}

		/// <summary>
		/// Gets a cost of a rookies regeneration.
		/// </summary>
		/// <param name="rescanType">The type of rookies generation.</param>
		public Money GetRookieGenerationCost(RookiesGenerationType rescanType)
		{
			// First throws InvalidOperationException when no cost is configured for the generation
			// type.
			return
				this.config.RecruitingFieldConfig.RookiesGenerationCosts.First(c => c.GenerationType == rescanType).
					Cost;
		}

		/// <summary>
		/// Gets an interval in which <see cref="FreeGenerationCountLimit"/> is increasing.
		/// </summary>
		public System.TimeSpan FreeGenerationCountRefreshInterval
		{
			get { return config.RecruitingFieldConfig.FreeGenerationCountRefreshInterval; }
		}

		/// <summary>
		/// Gets a free generation limit for rookies.
		/// </summary>
		public int FreeGenerationCountLimit
		{
			get { return config.RecruitingFieldConfig.FreeGenerationCountLimit; }
		}
	}
}
