<?xml version="1.0" encoding="utf-8"?>
<!-- Map from a BtsTestProj.PurchaseOrder to a TestFrameworkDemo.PO_Ack for the same order. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:s0="http://BtsTestProj.PurchaseOrder" xmlns:ns0="http://TestFrameworkDemo.PO_Ack">
  <xsl:template match="/s0:PurchaseOrder">
    <ns0:PO_Ack>
      <PONumber><xsl:value-of select="PONumber" /></PONumber>
      <Status>Accepted</Status>
    </ns0:PO_Ack>
  </xsl:template>
</xsl:stylesheet>
