/*
 * Pairs a zone identifier with its video zone type, both public fields.
 */
using UnityEngine;

public class ADCVideoZone {
	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType){
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;
	}
