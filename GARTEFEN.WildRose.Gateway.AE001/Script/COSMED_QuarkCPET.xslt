<?xml version="1.0" encoding="utf-8"?>
<!--
  COSMED Quark CPET meta XML (the test's patient and study, written beside its report images) to
  the medical document that WME_MedicalDoc reads. The images themselves are attached by the parser.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:template match="/">
    <xsl:variable name="pt" select="//Patient[1]"/>
    <xsl:variable name="ts" select="//Test[1]"/>

    <RenroTeccalDocument docType="mediDoc">
      <Patient>
        <ID><xsl:value-of select="normalize-space($pt/ID)"/></ID>
        <BirthDay><xsl:value-of select="translate(normalize-space($pt/BirthDate), '-/.', '')"/></BirthDay>
        <Gender>
          <xsl:choose>
            <xsl:when test="translate($pt/Gender, 'male', 'MALE') = 'MALE' or normalize-space($pt/Gender) = 'M'">Male</xsl:when>
            <xsl:when test="translate($pt/Gender, 'femal', 'FEMAL') = 'FEMALE' or normalize-space($pt/Gender) = 'F'">Female</xsl:when>
            <xsl:otherwise>Unknown</xsl:otherwise>
          </xsl:choose>
        </Gender>
        <Name firstName="{normalize-space($pt/FirstName)}" lastName="{normalize-space($pt/LastName)}"/>
      </Patient>
      <Prescription accessionNumber="{normalize-space($ts/AccessionNumber)}"/>
      <Study>
        <TestStartDate>
          <xsl:if test="normalize-space($ts/Date) != ''">
            <xsl:value-of select="concat(translate(normalize-space($ts/Date), '-/.', ''), translate(normalize-space($ts/Time), ':', ''))"/>
          </xsl:if>
        </TestStartDate>
        <Comment><xsl:value-of select="normalize-space($ts/Protocol)"/></Comment>
        <TestDevice vendor="COSMED" model="Quark CPET"/>
      </Study>
    </RenroTeccalDocument>
  </xsl:template>
</xsl:stylesheet>
