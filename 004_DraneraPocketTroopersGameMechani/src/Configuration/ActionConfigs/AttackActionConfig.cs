namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of AttackAction.
	/// </summary>
	public class AttackActionConfig : ActionConfig
	{
		/// <summary>
		/// Gets or sets attack configuration.
		/// </summary>
		public AttackConfig AttackConfig { get; set; }

		/// <summary>
		/// Deep-copies AttackConfig so the cloned action config never shares a mutable attack
		/// configuration with the original.
		/// </summary>
		public override object Clone()
		{
			var config = (AttackActionConfig)base.Clone();
			if (AttackConfig != null)
			{
				config.AttackConfig = (AttackConfig)AttackConfig.Clone();
			}

			return config;
		}
	}
}
