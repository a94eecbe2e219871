using UnityEngine;

/// <summary>
/// The card detail view of the collection screen: the big card and the panel that holds it.
/// </summary>
public class VistaDetallada : Singletone<VistaDetallada>
{
	public Transform ParticleParent;
	public GameObject PanelDetalleCarta;
	public Card ImagenGrande;

	/// <summary>
	/// Shows the panel with the big card set to c's character. The panel is switched off and on so
	/// that the big card is rebuilt for the new character even when the panel was already open.
	/// </summary>
	public void mostrarVistaDetallada(Card c)
	{
		ImagenGrande.indice = c.indice;
		PanelDetalleCarta.SetActive(false);
		PanelDetalleCarta.SetActive(true);
	}
}
