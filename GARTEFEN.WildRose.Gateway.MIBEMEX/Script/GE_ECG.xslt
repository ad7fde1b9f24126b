<?xml version="1.0" encoding="utf-8"?>
<!--
  GE resting ECG (RestingECG XML) to the ECG document that WME_ECGDoc reads.
  One stylesheet for all GE models; the build copies it under each model's script name.
  The rhythm waveform becomes RawData: its id tells GE_ECGParser how the samples are written
  (GE_BASE64: 8 leads, base64 of 16-bit little-endian samples; GE_CSV / GE_SPACE: 12 leads of
  comma- or space-separated numbers).
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <!-- MM-DD-YYYY (GE) to YYYYMMDD -->
  <xsl:template name="date">
    <xsl:param name="d"/>
    <xsl:if test="string-length($d) = 10">
      <xsl:value-of select="concat(substring($d, 7, 4), substring($d, 1, 2), substring($d, 4, 2))"/>
    </xsl:if>
  </xsl:template>

  <xsl:template name="numeric">
    <xsl:param name="name"/>
    <xsl:param name="value"/>
    <xsl:param name="unit"/>
    <xsl:if test="string($value) != ''">
      <Item type="Numeric" name="{$name}" value="{normalize-space($value)}" unit="{$unit}"/>
    </xsl:if>
  </xsl:template>

  <xsl:template match="/RestingECG">
    <xsl:variable name="pd" select="PatientDemographics"/>
    <xsl:variable name="td" select="TestDemographics"/>
    <xsl:variable name="m" select="RestingECGMeasurements"/>
    <xsl:variable name="wf" select="(Waveform[WaveformType = 'Rhythm'] | Waveform[not(../Waveform[WaveformType = 'Rhythm'])])[1]"/>
    <xsl:variable name="first" select="normalize-space($wf/LeadData[1]/WaveFormData)"/>

    <RenroTeccalDocument docType="ecgDoc">
      <Patient>
        <ID><xsl:value-of select="normalize-space($pd/PatientID)"/></ID>
        <BirthDay>
          <xsl:call-template name="date"><xsl:with-param name="d" select="normalize-space($pd/DateofBirth)"/></xsl:call-template>
        </BirthDay>
        <Gender>
          <xsl:choose>
            <xsl:when test="translate($pd/Gender, 'male', 'MALE') = 'MALE'">Male</xsl:when>
            <xsl:when test="translate($pd/Gender, 'femal', 'FEMAL') = 'FEMALE'">Female</xsl:when>
            <xsl:otherwise>Unknown</xsl:otherwise>
          </xsl:choose>
        </Gender>
        <Name firstName="{normalize-space($pd/PatientFirstName)}" lastName="{normalize-space($pd/PatientLastName)}"/>
        <xsl:if test="normalize-space($pd/PatientAge) != ''">
          <Age value="{normalize-space($pd/PatientAge)}" unit="Year"/>
        </xsl:if>
      </Patient>
      <Prescription accessionNumber="{normalize-space(Order/OrderNumber)}"/>
      <Study>
        <TestStartDate>
          <xsl:variable name="day">
            <xsl:call-template name="date"><xsl:with-param name="d" select="normalize-space($td/AcquisitionDate)"/></xsl:call-template>
          </xsl:variable>
          <xsl:if test="$day != ''">
            <xsl:value-of select="concat($day, translate(normalize-space($td/AcquisitionTime), ':', ''))"/>
          </xsl:if>
        </TestStartDate>
        <TestDevice vendor="GE" model="{normalize-space($td/AcquisitionDevice)}">
          <Code code="{normalize-space($td/AcquisitionDevice)}"/>
        </TestDevice>
      </Study>
      <Measurement type="Group" name="Measurement">
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'HeartRate'"/><xsl:with-param name="value" select="$m/VentricularRate"/><xsl:with-param name="unit" select="'bpm'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'PRInterval'"/><xsl:with-param name="value" select="$m/PRInterval"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QRSDuration'"/><xsl:with-param name="value" select="$m/QRSDuration"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QTInterval'"/><xsl:with-param name="value" select="$m/QTInterval"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QTcB'"/><xsl:with-param name="value" select="$m/QTCorrected"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'PAxis'"/><xsl:with-param name="value" select="$m/PAxis"/><xsl:with-param name="unit" select="'angle'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QRSAxis'"/><xsl:with-param name="value" select="$m/RAxis"/><xsl:with-param name="unit" select="'angle'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'TAxis'"/><xsl:with-param name="value" select="$m/TAxis"/><xsl:with-param name="unit" select="'angle'"/></xsl:call-template>
        <xsl:if test="Diagnosis/DiagnosisStatement/StmtText">
          <Item type="Group" name="Diagnosis">
            <xsl:for-each select="Diagnosis/DiagnosisStatement/StmtText">
              <Item type="Text" name="Diagnosis" value="{normalize-space(.)}"/>
            </xsl:for-each>
          </Item>
        </xsl:if>
      </Measurement>
      <RawData samplingRate="{normalize-space($wf/SampleBase)}"
               sampleCount="{normalize-space($wf/LeadData[1]/LeadSampleCountTotal)}"
               amplitude="{normalize-space($wf/LeadData[1]/LeadAmplitudeUnitsPerBit)}">
        <xsl:attribute name="id">
          <xsl:choose>
            <xsl:when test="contains($first, ',')">GE_CSV</xsl:when>
            <xsl:when test="translate($first, '0123456789- ', '') = ''">GE_SPACE</xsl:when>
            <xsl:otherwise>GE_BASE64</xsl:otherwise>
          </xsl:choose>
        </xsl:attribute>
        <Filter highPass="{normalize-space($wf/HighPassFilter)}" lowPass="{normalize-space($wf/LowPassFilter)}" ac="{normalize-space($wf/ACFilter)}"/>
        <xsl:for-each select="$wf/LeadData">
          <Wave name="{normalize-space(LeadID)}">
            <WaveData>
              <xsl:choose>
                <xsl:when test="contains($first, ',')">
                  <xsl:value-of select="translate(normalize-space(WaveFormData), ' ', '')"/>
                </xsl:when>
                <xsl:otherwise>
                  <xsl:value-of select="normalize-space(WaveFormData)"/>
                </xsl:otherwise>
              </xsl:choose>
            </WaveData>
          </Wave>
        </xsl:for-each>
      </RawData>
    </RenroTeccalDocument>
  </xsl:template>
</xsl:stylesheet>
