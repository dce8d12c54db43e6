/*
 * Colors and labels a seven-row pie chart legend once at Start, reading every color and name from
 * a class information asset. Rows 0 and 3 use that asset's InfenalsInfo and SpiritSkullsInfo
 * entries, and the others look up a class type. Both lists therefore need at least seven items in
 * this fixed order.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
	public class PieChartLegend : MonoBehaviour
	{
		[SerializeField]
		private List<Image> _categoryColor;
		
		[SerializeField]
		private List<TextMeshProUGUI> _categoryNames;
		
		[SerializeField]
		private ClassInformationSO _classInformationSo;
		
		private void Start()
		{
			// Index i of both lists describes the same category, so each row's swatch and name are
			// set together.
			_categoryColor[0].color = _classInformationSo.InfenalsInfo.Color;
			_categoryNames[0].text = _classInformationSo.InfenalsInfo.Name;
			_categoryColor[1].color = _classInformationSo.GetColor(EClassType.Offensive);
			_categoryNames[1].text = _classInformationSo.GetClassName(EClassType.Offensive);
			_categoryColor[2].color = _classInformationSo.GetColor(EClassType.Defensive);
			_categoryNames[2].text = _classInformationSo.GetClassName(EClassType.Defensive);
			_categoryColor[3].color = _classInformationSo.SpiritSkullsInfo.Color;
			_categoryNames[3].text = _classInformationSo.SpiritSkullsInfo.Name;
			_categoryColor[4].color = _classInformationSo.GetColor(EClassType.Magic);
			_categoryNames[4].text = _classInformationSo.GetClassName(EClassType.Magic);
			_categoryColor[5].color = _classInformationSo.GetColor(EClassType.Support);
			_categoryNames[5].text = _classInformationSo.GetClassName(EClassType.Support);
			_categoryColor[6].color = _classInformationSo.GetColor(EClassType.Universal);
			_categoryNames[6].text = _classInformationSo.GetClassName(EClassType.Universal);
		}
	}
}
