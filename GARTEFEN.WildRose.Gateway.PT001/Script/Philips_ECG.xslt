<?xml version="1.0" encoding="utf-8"?>
<!--
  Philips resting ECG (restingecgdata XML) to the ECG document that WME_ECGDoc reads.
  One stylesheet for TC30, TC35, TC70 and TRIM3; the build copies it under each model's script name.
  The parsed waveforms (XLI-compressed, Base64) become one RawData wave named by the lead labels,
  which Philips_ECGParser expands into the leads.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:p="http://www3.medical.philips.com">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:template name="numeric">
    <xsl:param name="name"/>
    <xsl:param name="value"/>
    <xsl:param name="unit"/>
    <xsl:if test="normalize-space($value) != ''">
      <Item type="Numeric" name="{$name}" value="{normalize-space($value)}" unit="{$unit}"/>
    </xsl:if>
  </xsl:template>

  <xsl:template match="/p:restingecgdata">
    <xsl:variable name="pd" select="p:patient/p:generalpatientdata"/>
    <xsl:variable name="da" select="p:dataacquisition"/>
    <xsl:variable name="sc" select="$da/p:signalcharacteristics"/>
    <xsl:variable name="gm" select="p:interpretations/p:interpretation[1]/p:globalmeasurements"/>
    <xsl:variable name="wf" select="p:waveforms/p:parsedwaveforms"/>

    <RenroTeccalDocument docType="ecgDoc">
      <Patient>
        <ID><xsl:value-of select="normalize-space($pd/p:patientid)"/></ID>
        <BirthDay><xsl:value-of select="translate(normalize-space($pd/p:age/p:dateofbirth), '-', '')"/></BirthDay>
        <Gender>
          <xsl:choose>
            <xsl:when test="translate($pd/p:sex, 'male', 'MALE') = 'MALE'">Male</xsl:when>
            <xsl:when test="translate($pd/p:sex, 'femal', 'FEMAL') = 'FEMALE'">Female</xsl:when>
            <xsl:otherwise>Unknown</xsl:otherwise>
          </xsl:choose>
        </Gender>
        <Name firstName="{normalize-space($pd/p:name/p:firstname)}" lastName="{normalize-space($pd/p:name/p:lastname)}"/>
        <xsl:if test="normalize-space($pd/p:age/p:years) != ''">
          <Age value="{normalize-space($pd/p:age/p:years)}" unit="Year"/>
        </xsl:if>
      </Patient>
      <Prescription accessionNumber="{normalize-space(p:orderinfo/p:ordernumber)}"/>
      <Study>
        <TestStartDate>
          <xsl:if test="string($da/@date) != ''">
            <xsl:value-of select="concat(translate($da/@date, '-', ''), translate($da/@time, ':', ''))"/>
          </xsl:if>
        </TestStartDate>
        <TestDevice vendor="Philips" model="{normalize-space($da/p:acquirer/p:cartmodel)}">
          <Code code="{normalize-space($da/p:acquirer/p:cartid)}"/>
        </TestDevice>
      </Study>
      <Measurement type="Group" name="Measurement">
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'HeartRate'"/><xsl:with-param name="value" select="$gm/p:heartrate"/><xsl:with-param name="unit" select="'bpm'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'PRInterval'"/><xsl:with-param name="value" select="$gm/p:pr"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QRSDuration'"/><xsl:with-param name="value" select="$gm/p:qrsdur"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QTInterval'"/><xsl:with-param name="value" select="$gm/p:qtint"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QTcB'"/><xsl:with-param name="value" select="$gm/p:qtc"/><xsl:with-param name="unit" select="'ms'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'PAxis'"/><xsl:with-param name="value" select="$gm/p:pfrontaxis"/><xsl:with-param name="unit" select="'angle'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'QRSAxis'"/><xsl:with-param name="value" select="$gm/p:qrsfrontaxis"/><xsl:with-param name="unit" select="'angle'"/></xsl:call-template>
        <xsl:call-template name="numeric"><xsl:with-param name="name" select="'TAxis'"/><xsl:with-param name="value" select="$gm/p:tfrontaxis"/><xsl:with-param name="unit" select="'angle'"/></xsl:call-template>
        <xsl:if test="p:interpretations/p:interpretation[1]/p:statement/p:leftstatement">
          <Item type="Group" name="Diagnosis">
            <xsl:for-each select="p:interpretations/p:interpretation[1]/p:statement/p:leftstatement">
              <Item type="Text" name="Diagnosis" value="{normalize-space(.)}"/>
            </xsl:for-each>
          </Item>
        </xsl:if>
      </Measurement>
      <RawData id="PHILIPS_XLI" samplingRate="{normalize-space($wf/@samplespersecond)}"
               sampleCount="{floor($wf/@samplespersecond * $wf/@durationperchannel div 1000)}"
               amplitude="{normalize-space($sc/p:resolution)}">
        <Filter highPass="{normalize-space($sc/p:hipass)}" lowPass="{normalize-space($sc/p:lowpass)}" ac="{normalize-space($sc/p:acsetting)}"/>
        <Wave name="{normalize-space($wf/@leadlabels)}">
          <WaveData><xsl:value-of select="translate(normalize-space($wf), ' ', '')"/></WaveData>
        </Wave>
      </RawData>
    </RenroTeccalDocument>
  </xsl:template>
</xsl:stylesheet>
