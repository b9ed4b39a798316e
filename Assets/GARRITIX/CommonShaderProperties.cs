using UnityEngine;

namespace GARRITIX {	
// CHANGE HERE for adding more shader properties (e.g. _BumpMap2, _AWholeNewBumpMap, _ExtraMip0, _ExtraMip1...).
[System.Serializable]
public enum CommonShaderProperties {		
	/// <summary>
	/// Other stays last so newly added properties go before it.
	/// </summary>
	_MainTex,_BumpMap,_Cube,_DecalTex,_Detail,_ParallaxMap,Other
}
}
