using System;
using UnityEngine;

/// <summary>
/// View, representing product for joining specified social network.
/// </summary>
public class SocialNetworkGroupJoinShopProductView : ShopProductView
{
	/// <summary>
	/// Label, representing description of a product.
	/// </summary>
	[SerializeField]
	[Tooltip("Label, representing description of a product.")]
	private UILabel descriptionLabel;

	/// <summary>
	/// Sprite, showing the picture of the group to join.
	/// </summary>
	[SerializeField]
	[Tooltip("Sprite, showing the picture of the group to join.")]
	private UISprite groupPicture;

	/// <summary>
	/// Occurs when the view is initialized with with the specified product.
	/// </summary>
	/// <param name="product">Product to initialize view with.</param>
	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);

		// The cast throws for any other type; description and picture come from the product, and
		// the sprite is resized to its native size.
		var socialNetworkGroupJoinProduct =	(SocialNetworkGroupJoinShopProduct)product;
		descriptionLabel.text = product.ProductDescription;
		groupPicture.spriteName = socialNetworkGroupJoinProduct.PictureName;
		groupPicture.MakePixelPerfect();
	}

	/// <summary>
	/// Defines whether the view can display the specified product type.
	/// </summary>
	/// <param name="productType">Product type to test.</param>
	/// <returns>True if the view can display the product; false - otherwise.</returns>
	public override bool CanShow(Type productType)
	{
		return productType == typeof(SocialNetworkGroupJoinShopProduct);
	}

	/// <summary>
	/// Compares this instance against the other instance.
	/// </summary>
	/// <param name="other">Other instance to compare this instance with.</param>
	/// <returns>Integer, indicating the comparison result.</returns>
	public override int CompareTo(ShopProductView other)
	{
		// Between two group cards, VK sorts first and equal networks compare as 0. Against any
		// other view type this card always sorts first.
		if (other is SocialNetworkGroupJoinShopProductView)
		{
			var thisProduct = (SocialNetworkGroupJoinShopProduct)Product;
			var otherProduct = (SocialNetworkGroupJoinShopProduct)other.Product;

			if (thisProduct.SocialNetworkName == otherProduct.SocialNetworkName)
			{
				return 0;
			}
			else if (thisProduct.SocialNetworkName == SocialNetworkName.VK)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}

		return -1;
	}

	/// <summary>
	/// Handles the case, when acquiring of the encapsulated shop product is available.
	/// </summary>
	protected override void OnAcquiringAvailable()
	{
		Acquire();
	}

	/// <summary>
	/// Handles the case, when acquiring of the encapsulated shop product is unavailable.
	/// </summary>
	/// <remarks>This method always throws, due to VK joining is not able to become unavailable.</remarks>
	protected override void OnAcquiringUnavailable()
	{
		throw new InvalidOperationException(string.Format("VK group joining cannot be unavailable, if it exists in the shop."));
	}
}
